#!/bin/bash
# Starts/stops a throw-away Debian slapd on loopback for the LDAP tests (SymeNix.OpenLDAP).
#   ldap/server.sh start   fresh config and database in .ldap/ under the repo, loads ldap/data.ldif,
#                          serves ldap://127.0.0.1:$LDAP_PORT (default 10389) and ldaps on
#                          $LDAPS_PORT (default 10636) with a new self-signed certificate for localhost,
#                          trusted by Mono only through the user store in .ldap/config: the tests run
#                          with XDG_CONFIG_HOME set to that folder (run-tests.sh)
#   ldap/server.sh stop    stops that slapd (only the one whose pid file is in .ldap/)
# Suffix dc=melvetra,dc=test; rootdn cn=admin,dc=melvetra,dc=test / password "admin" (test only).
set -e
here="$(cd "$(dirname "$0")" && pwd)"
dir="$here/../.ldap"
port="${LDAP_PORT:-10389}"
tlsport="${LDAPS_PORT:-10636}"

stop() {
  if [ -f "$dir/slapd.pid" ]; then
    pid="$(cat "$dir/slapd.pid")"
    [ "$(cat "/proc/$pid/comm" 2>/dev/null)" = slapd ] || { rm -f "$dir/slapd.pid"; return 0; }
    kill "$pid" 2>/dev/null || true
    for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
    kill -9 "$pid" 2>/dev/null || true
    rm -f "$dir/slapd.pid"
  fi
}

case "$1" in
start)
  stop
  rm -rf "$dir"; mkdir -p "$dir/data"
  dir="$(cd "$dir" && pwd)"
  openssl req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=localhost -addext subjectAltName=DNS:localhost \
    -keyout "$dir/key.pem" -out "$dir/cert.pem" 2>/dev/null
  XDG_CONFIG_HOME="$dir/config" cert-sync --quiet --user "$dir/cert.pem"
  cat > "$dir/slapd.conf" <<CONF
include /etc/ldap/schema/core.schema
include /etc/ldap/schema/cosine.schema
include /etc/ldap/schema/inetorgperson.schema
include $here/melvetra.schema
pidfile $dir/slapd.pid
argsfile $dir/slapd.args
TLSCertificateFile $dir/cert.pem
TLSCertificateKeyFile $dir/key.pem
modulepath /usr/lib/ldap
moduleload back_mdb
database mdb
maxsize 10485760
suffix "dc=melvetra,dc=test"
rootdn "cn=admin,dc=melvetra,dc=test"
rootpw admin
directory $dir/data
access to attrs=userPassword by anonymous auth by self write by * none
access to * by users read by * none
CONF
  slapadd -f "$dir/slapd.conf" -l "$here/data.ldif" -q
  slapd -f "$dir/slapd.conf" -h "ldap://127.0.0.1:$port/ ldaps://127.0.0.1:$tlsport/"
  for _ in $(seq 50); do
    ldapwhoami -x -H "ldap://127.0.0.1:$port" -D cn=admin,dc=melvetra,dc=test -w admin >/dev/null 2>&1 && exit 0
    sleep 0.2
  done
  echo "slapd did not start on port $port" >&2; exit 1 ;;
stop) stop ;;
*) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
