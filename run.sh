#!/usr/bin/env bash
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
dotnet build src
[ -f src/App_Data/vacina.db ] || sqlite3 src/App_Data/vacina.db < src/App_Data/schema.sql
sed "s|PORT|$PORT|g;s|ROOT|$PWD/src|;s|FCGI|$((PORT + 1))|" nginx.conf > /tmp/vacina-nginx-$PORT.conf
fastcgi-mono-server4 --applications=/:$PWD/src --socket=tcp:127.0.0.1:$((PORT + 1)) &
trap "kill $!" EXIT
nginx -c /tmp/vacina-nginx-$PORT.conf
