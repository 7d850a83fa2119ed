#!/usr/bin/env bash
# Starts the GameServer stand-in on 127.0.0.1 and the Player stand-in against it.
# Usage: bash stubs/play.sh [REPLY_FOLDER]   (then type Player console actions; see README)
set -e
cd "$(dirname "$0")/.."
PORT="${PORT:-8765}"
dotnet build stubs/Player/Player.csproj -v q -nologo >/dev/null
dotnet build stubs/GameServer/GameServer.csproj -v q -nologo >/dev/null
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll --port "$PORT" ${1:+--replies "$1"} &
SERVER=$!
trap 'kill $SERVER 2>/dev/null' EXIT
for i in $(seq 50); do (echo >/dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break; sleep 0.1; done
GAME_URL="http://127.0.0.1:$PORT/" WS_URL="ws://127.0.0.1:$PORT/ws/" dotnet stubs/Player/bin/Debug/net10.0/Player.dll
