#!/bin/bash
# Builds AjaxGetAndSet and serves it at http://127.0.0.1:8080/ until stopped.
cd "$(dirname "$0")" || exit 1
dotnet build src/AjaxGetAndSet || exit 1
python3 stubs/sqlserver.py & db=$!
fastcgi-mono-server4 /applications=/:"$PWD/src/AjaxGetAndSet" /socket=tcp:127.0.0.1:9000 & fcgi=$!
nginx -c "$PWD/nginx.conf" -g 'daemon off;' & web=$!
trap 'kill $db $fcgi $web; wait' EXIT
wait
