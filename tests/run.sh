#!/bin/bash
# Starts the program as start.sh does and calls each web method over HTTP; the page through headless chromium.
cd "$(dirname "$0")/.." || exit 1
./start.sh & app=$!
u=http://127.0.0.1:8080/WebService/EmployeeService.asmx
post() { curl -s -m 60 -d "$2" "$u/$1"; }
for i in $(seq 120); do post HelloWorld '' | grep -q Hello && break; sleep 1; done
pass=0 fail=0
check() {
    if [[ $3 =~ $2 ]]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1: $3"; fi
}
check HelloWorld '>Hello World<' "$(post HelloWorld '')"
check GetTotleNumber ">$(grep -c '^    (' src/AjaxGetAndSet/App_Data/employeeInfo.sql)<" "$(post GetTotleNumber '')"
check GetDataPage '^<id>4</id><id>3</id>$' "$(post GetDataPage 'pageIndex=2&pageSize=2&tableName=employeeInfo&strSortFile=id+desc' | grep -o '<id>[0-9]*</id>' | tr -d '\n')"
check 'other table, bad table name and sort refused' 'Invalid table name.*Invalid table name.*Invalid sort column' "$(post GetDataPage 'pageIndex=1&pageSize=2&tableName=sqlite_master&strSortFile=name'; post GetDataPage 'pageIndex=1&pageSize=2&tableName=employeeInfo;drop&strSortFile=id'; post GetDataPage 'pageIndex=1&pageSize=2&tableName=employeeInfo&strSortFile=id;')"
check DefaultWebService.aspx '>Zhang San<.*>Li Si</td><td>31</td></tr></tbody>.*>1 / 3<' "$(chromium --headless --no-sandbox --disable-gpu --disable-background-networking --disable-component-update --disable-sync --no-first-run --user-data-dir="$(mktemp -d)" --virtual-time-budget=5000 --dump-dom http://127.0.0.1:8080/DefaultWebService.aspx 2>/dev/null)"
kill $app; wait $app
echo "$pass passed, $fail failed"
[ $fail = 0 ]
