#!/bin/bash
# Builds everything, starts the epcvServer stand-in, runs the example against it and stops the server.
set -e
cd "$(dirname "$0")/.."
bash stubs/native/build.sh
dotnet build LorraVan.slnx -v q -nologo
export MONO_IOMAP=all
mono stubs/epcvServer/bin/Debug/net48/epcvServer.exe 8731 < /dev/null &
server=$!
trap 'kill $server' EXIT
sleep 2
mono example/bin/Debug/net48/Example.exe "${1:-$(mktemp -d)}"
