#!/usr/bin/env bash
# Builds the native stand-ins into the folder given as $1 (default: this folder).
set -e
src="$(cd "$(dirname "$0")" && pwd)"; out="${1:-$src}"; mkdir -p "$out"
gcc -shared -fPIC -O2 -pthread -o "$out/libSmartPacker.so" "$src/SmartPacker.c" -lcrypto
gcc -shared -fPIC -O2 -pthread -o "$out/libASIntegrationDll.so" "$src/ASIntegration.c"
gcc -shared -fPIC -O2 -o "$out/libkernel32stub.so" "$src/kernel32.c"
