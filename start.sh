#!/usr/bin/env bash
# Starts the web app with its stand-ins: Azurite (blob storage), the back-end API stand-in
# (stubs/CalvetroApi, http://127.0.0.1:5080) and the web app (http://127.0.0.1:5000).
# Ctrl+C stops all three.
set -e
cd "$(dirname "$0")"
[ -x node_modules/.bin/azurite-blob ] || npm install --no-audit --no-fund
dotnet build Calvetro.Club.sln
mkdir -p .azurite
node_modules/.bin/azurite-blob --location .azurite --blobHost 127.0.0.1 --blobPort 10000 > .azurite/azurite.log 2>&1 &
azurite=$!
(cd stubs/CalvetroApi && exec dotnet bin/Debug/net10.0/CalvetroApi.dll) &
api=$!
trap 'kill $api; kill -9 $azurite' EXIT
cd Calvetro.Club.Web
ASPNETCORE_ENVIRONMENT=Development dotnet bin/Debug/net10.0/Calvetro.Club.Web.dll --urls http://127.0.0.1:5000
