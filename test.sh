#!/usr/bin/env bash
# Builds everything, brings the database up and runs the xunit tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
./build.sh
. scripts/env.sh
db/start.sh
trap '"$TORTENIA_ROOT/db/stop.sh"' EXIT
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
cd bin
set +e
xvfb-run -a mono "$runner" TorteNia.Tests.dll -parallel none -noshadow "$@" 2>&1 | tee "$TORTENIA_RUN/tests.log"
rc=${PIPESTATUS[0]}
set -e
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$TORTENIA_RUN/tests.log" |
  while read -r t e f s; do echo "tests: $((t - e - f - s)) passed, $((e + f)) failed, $s skipped"; done
exit "$rc"
