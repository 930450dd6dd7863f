#!/bin/sh
# Starts the mail server stand-in on 127.0.0.1 with one mailbox and its account, runs the example
# against it, and stops the stand-in.
set -e
cd "$(dirname "$0")/../.."
dotnet build 002_MsExchange/example/MailboxExample.csproj -nologo -v q
dotnet build stubs/EwsServer/EwsServer.csproj -nologo -v q
port=${PORT:-8765}
mono stubs/EwsServer/bin/Debug/net48/EwsServer.exe --port "$port" --mailbox alice@example.test \
    --account alice@example.test:alice-secret &
server=$!
trap 'kill $server' EXIT
sleep 2
mono 002_MsExchange/example/bin/Debug/net48/MailboxExample.exe "http://127.0.0.1:$port/EWS/Exchange.asmx" \
    alice@example.test alice-secret 002_MsExchange/example/hello.eml
