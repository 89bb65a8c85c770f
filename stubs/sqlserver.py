# Stand-in for SQL Server: speaks enough TDS for System.Data.SqlClient on 127.0.0.1:1433
# and runs each batch's SQL in an in-memory SQLite database loaded from the schema file.
import os, socketserver, sqlite3, struct, threading

schema = os.path.join(os.path.dirname(__file__), '../src/AjaxGetAndSet/App_Data/employeeInfo.sql')
db = sqlite3.connect(':memory:', check_same_thread=False)
db.executescript(open(schema).read())
lock = threading.Lock()


def done(count=0, status=0):
    return struct.pack('<BHHQ', 0xFD, status, 0, count)


def bvarchar(text):
    return bytes([len(text)]) + text.encode('utf-16le')


def result(sql):
    with lock:
        cur = db.execute(sql)
        rows = cur.fetchall()
    if not cur.description:
        return done()
    ints = [all(isinstance(r[i], int) or r[i] is None for r in rows) for i in range(len(cur.description))]
    out = struct.pack('<BH', 0x81, len(ints))
    for (name, *_), isint in zip(cur.description, ints):
        out += struct.pack('<IH', 0, 1) + (b'\x26\x04' if isint else b'\xe7\x40\x1f\x09\x04\xd0\x00\x34') + bvarchar(name)
    for row in rows:
        out += b'\xd1'
        for value, isint in zip(row, ints):
            if value is None:
                out += b'\x00' if isint else b'\xff\xff'
            elif isint:
                out += struct.pack('<Bi', 4, value)
            else:
                data = str(value).encode('utf-16le')
                out += struct.pack('<H', len(data)) + data
    return out + done(len(rows), 0x10)


class Handler(socketserver.BaseRequestHandler):
    def read(self, n):
        data = b''
        while len(data) < n:
            part = self.request.recv(n - len(data))
            if not part:
                raise EOFError
            data += part
        return data

    def send(self, payload):
        for i in range(0, max(len(payload), 1), 4088):
            part = payload[i:i + 4088]
            last = i + 4088 >= len(payload)
            self.request.sendall(struct.pack('>BBHHBB', 4, last, len(part) + 8, 0, 1, 0) + part)

    def handle(self):
        try:
            while True:
                payload, status = b'', 0
                while not status & 1:
                    kind, status, length = struct.unpack('>BBH4x', self.read(8))
                    payload += self.read(length - 8)
                if kind == 0x12:
                    self.send(bytes([0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 11, 0, 0, 0, 0, 0, 2]))
                elif kind == 0x10:
                    ack = b'\x01\x74\x00\x00\x04' + bvarchar('sqlserver.py') + bytes(4)
                    self.send(struct.pack('<BH', 0xAD, len(ack)) + ack + done())
                elif kind == 0x01:
                    headers = struct.unpack('<I', payload[:4])[0]
                    self.send(result(payload[headers:].decode('utf-16le')))
        except EOFError:
            pass


socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer(('127.0.0.1', 1433), Handler).serve_forever()
