#!/usr/bin/env bash
# The start: runs the guidelines API stand-in on loopback, points the app at it, runs the app,
# and stops the stand-in when the app ends.
set -e
cd "$(dirname "$0")"
port=${OPTOMETRY_API_PORT:-5080}
dotnet build stubs/GuidelinesApi -v q -nologo > /dev/null
dotnet build desktop -v q -nologo > /dev/null
dotnet stubs/GuidelinesApi/bin/Debug/net10.0/GuidelinesApi.dll --urls "http://127.0.0.1:$port" --outbox outbox.txt --Logging:LogLevel:Default=Warning &
api=$!
trap 'kill $api' EXIT
until (echo > "/dev/tcp/127.0.0.1/$port") 2> /dev/null; do kill -0 $api; sleep 0.2; done
export OPTOMETRY_API_URL="http://127.0.0.1:$port/Umbraco/Api/"
dotnet run --no-build --project desktop
