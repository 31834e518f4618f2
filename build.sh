#!/usr/bin/env bash
# Builds every part: the native stand-ins (stubs/*/Makefile) and the solution (into bin/).
set -euo pipefail
cd "$(dirname "$0")"
. scripts/env.sh
for m in stubs/*/Makefile; do [ -f "$m" ] && make -s -C "$(dirname "$m")"; done
mkdir -p bin && cp -n config/* bin/ 2>/dev/null || true
dotnet build TorteNia.slnx -nologo -v:q "$@"
