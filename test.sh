#!/usr/bin/env bash
# Installs what the build and the tests need from Debian, builds everything and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
apt-get update
DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb xauth gcc libssl-dev libengine-gost-openssl
gcc -shared -fPIC -o stubs/libadvapi32.so stubs/advapi32.c -lcrypto
export LD_LIBRARY_PATH="$PWD/stubs" PATH="$PWD/stubs:$PATH"
xvfb-run -a dotnet test WindowsFormsApplication1.sln
