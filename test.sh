#!/usr/bin/env bash
# Builds everything, brings the database up and runs the xunit tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
./build.sh
. scripts/env.sh
if [ -x db/start.sh ]; then db/start.sh; trap 'db/stop.sh' EXIT; fi
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
cd bin && xvfb-run -a mono "$runner" TorteNia.Tests.dll -parallel none "$@"
