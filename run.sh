#!/usr/bin/env bash
# Builds the handler and serves src/igTreePOC at http://127.0.0.1:8080/TreeService.ashx:
# nginx in front of the Mono FastCGI server. Stops both when it ends.
set -e
cd "$(dirname "$0")"
trap 'kill $fcgi $web 2>/dev/null' EXIT
trap exit TERM INT
dotnet build src/igTreePOC/igTreePOC.csproj -nodeReuse:false -p:UseSharedCompilation=false
fastcgi-mono-server4 /applications=/:"$PWD/src/igTreePOC" /socket=tcp:127.0.0.1:9000 &
fcgi=$!
nginx -p "$PWD/" -c nginx.conf &
web=$!
wait $web
