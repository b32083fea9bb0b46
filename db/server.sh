#!/bin/bash
# The database the tests run on: Oracle, played by MariaDB (Debian's mariadbd) in sql_mode=ORACLE.
#   db/server.sh start   fresh data folder .db/, server on 127.0.0.1:$PORT, database + user, db/schema/*.sql
#   db/server.sh stop    stops it
# Connection (see README.md): Server=127.0.0.1:13306/melvetra, user melvetra, password melvetra.
set -e
cd "$(dirname "$0")/.."
DIR="$PWD/.db"
PORT="${MELVETRA_DB_PORT:-13306}"
DB=melvetra
DBUSER=melvetra
DBPASS=melvetra
SOCK="$DIR/mariadbd.sock"
PIDFILE="$DIR/mariadbd.pid"

stop() {
  if [ -f "$PIDFILE" ]; then
    pid=$(cat "$PIDFILE")
    if kill -0 "$pid" 2>/dev/null; then
      kill "$pid"
      for _ in $(seq 1 60); do kill -0 "$pid" 2>/dev/null || break; sleep 0.5; done
    fi
    rm -f "$PIDFILE"
  fi
}

start() {
  stop
  rm -rf "$DIR"
  mkdir -p "$DIR/data"
  mariadb-install-db --no-defaults --user=root --datadir="$DIR/data" --lower-case-table-names=1 \
    --auth-root-authentication-method=socket --skip-test-db >"$DIR/install.log" 2>&1 \
    || { cat "$DIR/install.log"; exit 1; }
  mariadbd --no-defaults --user=root --datadir="$DIR/data" --socket="$SOCK" --pid-file="$PIDFILE" \
    --bind-address=127.0.0.1 --port="$PORT" --skip-name-resolve --log-error="$DIR/error.log" \
    --sql-mode=ORACLE,STRICT_ALL_TABLES --lower-case-table-names=1 --character-set-server=utf8mb4 \
    --innodb-buffer-pool-size=64M >/dev/null 2>&1 &
  for _ in $(seq 1 60); do
    mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1 && break
    sleep 0.5
  done
  mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null || { cat "$DIR/error.log"; exit 1; }
  mariadb --no-defaults --socket="$SOCK" -uroot <<SQL
CREATE DATABASE $DB;
CREATE DATABASE IF NOT EXISTS sys;
CREATE USER '$DBUSER'@'127.0.0.1' IDENTIFIED BY '$DBPASS';
CREATE USER '$DBUSER'@'localhost' IDENTIFIED BY '$DBPASS';
GRANT ALL PRIVILEGES ON $DB.* TO '$DBUSER'@'127.0.0.1';
GRANT ALL PRIVILEGES ON $DB.* TO '$DBUSER'@'localhost';
GRANT SELECT ON sys.* TO '$DBUSER'@'127.0.0.1';
GRANT SELECT ON sys.* TO '$DBUSER'@'localhost';
SQL
  for f in db/schema/*.sql; do
    [ -e "$f" ] || continue
    mariadb --no-defaults --socket="$SOCK" -uroot "$DB" <"$f" || { echo "db/server.sh: $f failed" >&2; exit 1; }
  done
  echo "MariaDB (sql_mode=ORACLE) on 127.0.0.1:$PORT, database $DB"
}

case "$1" in
  start) start ;;
  stop) stop ;;
  *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
