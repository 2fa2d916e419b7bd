#!/usr/bin/env bash
# Builds the solution and runs all tests. Installs Azurite (npm) and starts it for the blob
# storage tests, then stops it by its pid.
set -u
cd "$(dirname "$0")/.."
[ -x node_modules/.bin/azurite-blob ] || npm ci --no-audit --no-fund || exit 1
dados=$(mktemp -d)
node_modules/.bin/azurite-blob --location "$dados" --blobHost 127.0.0.1 --blobPort 10000 > "$dados/azurite.log" 2>&1 &
azurite=$!
trap 'kill -9 $azurite 2>/dev/null; rm -rf "$dados"' EXIT
for _ in $(seq 1 50); do (echo > /dev/tcp/127.0.0.1/10000) 2>/dev/null && break; sleep 0.2; done
dotnet test Calvetro.Club.sln
