#!/bin/bash
# Builds the solution and runs every test project, with the servers the tests need
# (MariaDB playing Oracle, slapd for LDAP) started on loopback and stopped afterwards.
set -e
cd "$(dirname "$0")"
for s in db/server.sh ldap/server.sh; do
  if [ -x "$s" ]; then trap 'for t in db/server.sh ldap/server.sh; do [ -x "$t" ] && "$t" stop; done' EXIT; "$s" start; fi
done
dotnet build Melvetra.slnx
# Mono finds the test directory's ldaps certificate in the user store that ldap/server.sh made.
XDG_CONFIG_HOME="$PWD/.ldap/config" dotnet test Melvetra.slnx --no-build "$@"
