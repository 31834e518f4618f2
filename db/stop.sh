#!/usr/bin/env bash
# Stops the MariaDB server started by db/start.sh.
set -euo pipefail
. "$(dirname "${BASH_SOURCE[0]}")/../scripts/env.sh"
S="$TORTENIA_RUN/mysqld.sock"
if mariadb-admin --no-defaults --socket="$S" -uroot ping >/dev/null 2>&1; then
  mariadb-admin --no-defaults --socket="$S" -uroot shutdown
fi
