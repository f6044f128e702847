#!/usr/bin/env bash
# Builds, starts a private PostgreSQL and the site on their own ports, runs the tests, stops all.
set -euo pipefail
: "${PORT:=18080}" "${FCGIPORT:=19000}" "${PGPORT:=55433}"
source "$(dirname "$0")/lib.sh"
RUN=$(mktemp -d /tmp/ralnefen-test.XXXX); chmod 755 "$RUN"
install_packages
trap 'stop_all; rm -rf "$RUN"' EXIT
pg_start
FRESH=1 db_create
build
SITE="$RUN/site"; cp -a "$ROOT/site" "$SITE"; rm -f "$SITE/local.config"
site_start
SITE_URL="http://127.0.0.1:$PORT" PG_CONN="Host=127.0.0.1;Port=$PGPORT;Database=ralnefen;Username=ralnefen" \
  dotnet test "$ROOT/tests/Tests.csproj" -nologo "$@"
