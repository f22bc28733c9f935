#!/bin/sh
# Starts the API replacement in the background, then the app on the text screen.
cd "$(dirname "$0")"
dotnet build stubs/Host/Host.csproj -v q -nologo >/dev/null && dotnet build stubs/Api/Api.csproj -v q -nologo >/dev/null || exit 1
dotnet run --no-build --project stubs/Api -- --urls "${NORRORIO_APIURL:-http://127.0.0.1:5080/}" > api.log 2>&1 &
API=$!
trap 'kill $API' EXIT
sleep 3
dotnet run --no-build --project stubs/Host
