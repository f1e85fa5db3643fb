#!/bin/bash
# Builds EasySite, starts it with start.sh, runs the tests against it and stops it.
set -e
cd "$(dirname "$0")"

dotnet build src/Code/EasySite.Web

./start.sh &
site=$!
trap 'kill $site' EXIT

curl -sf -o /dev/null --retry 60 --retry-connrefused --retry-delay 1 http://127.0.0.1:8080/

dotnet test src/Code/EasySite.Web.Tests
