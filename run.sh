#!/usr/bin/env bash
# Starts the game server stand-in, then the game (the host); the server stops when the host quits.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build stubs/Host/Host.csproj -v q -nologo >/dev/null
dotnet build stubs/GameServer/GameServer.csproj -v q -nologo >/dev/null
dotnet run --no-build --project stubs/GameServer &
server=$!
trap 'kill $server 2>/dev/null' EXIT
sleep 1
dotnet run --no-build --project stubs/Host
