#!/bin/bash
# Builds the site, then serves src/ at http://127.0.0.1:8080/ until stopped.
cd "$(dirname "$0")" && dotnet build src || exit 1
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 & fcgi=$!
nginx -p "$PWD" -c nginx.conf -e stderr & web=$!
trap 'kill $fcgi $web' EXIT
trap exit INT TERM
wait
