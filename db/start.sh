#!/usr/bin/env bash
# Brings up the MariaDB server that stands in for the SQL Anywhere database (DSN TorteNia):
# datadir, socket and ini files under run/, database DBA recreated from db/*.sql on every start.
set -euo pipefail
. "$(dirname "${BASH_SOURCE[0]}")/../scripts/env.sh"
D="$TORTENIA_RUN/mariadb"; S="$TORTENIA_RUN/mysqld.sock"; PORT="${TORTENIA_DB_PORT:-33061}"
CLI=(mariadb --no-defaults --socket="$S" -uroot)
exec 9>"$TORTENIA_RUN/db.lock"; flock 9
if [ ! -d "$D/mysql" ]; then
  mkdir -p "$D"
  mariadb-install-db --no-defaults --datadir="$D" --user=root --auth-root-authentication-method=normal \
    --lower-case-table-names=1 >"$TORTENIA_RUN/mariadb-install.log" 2>&1
fi
if ! mariadb-admin --no-defaults --socket="$S" -uroot ping >/dev/null 2>&1; then
  mariadbd --no-defaults --datadir="$D" --socket="$S" --port="$PORT" --bind-address=127.0.0.1 --user=root \
    --pid-file="$TORTENIA_RUN/mysqld.pid" --log-error="$TORTENIA_RUN/mariadb.err" \
    --lower-case-table-names=1 --sql-mode=ANSI_QUOTES,PIPES_AS_CONCAT,IGNORE_SPACE,NO_ENGINE_SUBSTITUTION \
    --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci --log-bin-trust-function-creators=1 --event-scheduler=ON >>"$TORTENIA_RUN/mariadb.err" 2>&1 9>&- &
  for i in $(seq 60); do
    mariadb-admin --no-defaults --socket="$S" -uroot ping >/dev/null 2>&1 && break
    [ "$i" = 60 ] && { echo "mariadbd did not start, see $TORTENIA_RUN/mariadb.err" >&2; exit 1; }
    sleep 0.5
  done
fi
# A fresh database on every start; connections left from an earlier run would hold the drop up.
for id in $("${CLI[@]}" -N -e "select id from information_schema.processlist where db = 'DBA' and id <> connection_id()"); do
  "${CLI[@]}" -e "kill $id" 2>/dev/null || true
done
"${CLI[@]}" -e 'DROP DATABASE IF EXISTS DBA; CREATE DATABASE DBA'
shopt -s nullglob
for f in "$TORTENIA_ROOT"/db/*.sql; do
  "${CLI[@]}" DBA <"$f" || { echo "failed loading $f" >&2; exit 1; }
done
drv=$(ls /usr/lib/*/odbc/libmaodbc.so /usr/lib*/libmaodbc.so 2>/dev/null | head -1 || true)
[ -n "$drv" ] || { echo "MariaDB ODBC driver (libmaodbc.so) not found" >&2; exit 1; }
dia="$TORTENIA_ROOT/bin/libtortenia_odbc.so"
[ -f "$dia" ] || dia="$drv"
# Threading=2: unixODBC takes the calls on one connection one at a time, as the SQL Anywhere driver does;
# the sync service's threads share one connection, and MariaDB's client breaks when two talk over it at once.
cat >"$TORTENIA_RUN/odbcinst.ini" <<INI
[TorteNia SQL Anywhere dialect]
Driver=$dia
Threading=2
INI
cat >"$TORTENIA_RUN/odbc.ini" <<INI
[TorteNia]
Driver=TorteNia SQL Anywhere dialect
Socket=$S
User=root
Database=DBA
Option=2
INI
echo "MariaDB up: socket $S, port $PORT, DSN TorteNia"
