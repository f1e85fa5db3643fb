#!/bin/bash
# Serves EasySite at http://127.0.0.1:8080 until stopped: nginx in front of Mono's FastCGI server.
cd "$(dirname "$0")"

fastcgi-mono-server4 /applications=/:"$PWD/src/Code/EasySite.Web" /socket=tcp:127.0.0.1:9000 &

nginx -p "$PWD/" -c nginx.conf &

trap 'kill $(jobs -p) 2>/dev/null' EXIT
trap exit INT TERM

wait
