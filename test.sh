#!/usr/bin/env bash
# Builds everything, brings the database up and runs the xunit tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
./build.sh
. scripts/env.sh
# The tests leave run/ as they found it (the README's starts work after them: no lock file of a service they
# ended, no records of theirs in the company file or the registry); the database is made anew on every start.
kept=$(mktemp -d)
tar -C "$TORTENIA_RUN" --exclude=./mariadb --exclude=./mysqld.sock --exclude=./tests.log --exclude=./totals -cf "$kept/run.tar" .
restore() {
  "$TORTENIA_ROOT/db/stop.sh"
  find "$TORTENIA_RUN" -mindepth 1 -maxdepth 1 ! -name mariadb ! -name tests.log ! -name totals -exec rm -rf {} +
  tar -C "$TORTENIA_RUN" -xf "$kept/run.tar" && rm -rf "$kept"
}
db/start.sh
trap restore EXIT
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
cd bin
# runs the tests; prints the runner's totals as "total errors failed skipped" into $TORTENIA_RUN/totals
# (the output goes through a file: a program that the tests started and left running holds a pipe open)
run() {
  : > "$TORTENIA_RUN/tests.log"
  xvfb-run -a mono "$runner" TorteNia.Tests.dll -parallel none -noshadow "$@" > "$TORTENIA_RUN/tests.log" 2>&1 &
  local pid=$!
  tail -n +1 -f --pid="$pid" "$TORTENIA_RUN/tests.log"
  wait "$pid"; local rc=$?
  sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$TORTENIA_RUN/tests.log" > "$TORTENIA_RUN/totals"
  return "$rc"
}
set +e
run "$@"; rc=$?
read -r t e f s < "$TORTENIA_RUN/totals" || { echo "tests: the runner ended before its totals"; exit 1; }
passed=$((t - e - f - s)); failed=$((e + f))
# The tests drive whole programs on one display, database and set of IPC ports; a class with a failure is run
# once more on its own, and its second result counts.
classes=$(sed -n -e 's/(.*) \[FAIL\]$/ [FAIL]/' -e 's/^ *\(.*\)\.[^.]* \[FAIL\]$/\1/p' "$TORTENIA_RUN/tests.log" | sort -u)
if [ "$rc" -ne 0 ] && [ -n "$classes" ]; then
  echo "running again, each on its own: $classes"
  rc=0; again=0
  for c in $classes; do
    run -class "$c"; rc=$((rc | $?))
    read -r t2 e2 f2 s2 < "$TORTENIA_RUN/totals" || { e2=0; f2=1; }
    again=$((again + e2 + f2))
  done
  passed=$((passed + failed - again)); failed=$again
fi
set -e
echo "tests: $passed passed, $failed failed, $s skipped"
exit "$rc"
