#!/usr/bin/env bash
# Starts the program: installs what is missing, starts PostgreSQL, creates the database, builds,
# and serves site/ on http://127.0.0.1:$PORT (Ctrl-C stops all).
set -euo pipefail
: "${PORT:=8080}" "${FCGIPORT:=9000}" "${PGPORT:=55432}"
source "$(dirname "$0")/lib.sh"
: "${RUN:=$ROOT/.run}"
install_packages
trap stop_all EXIT
pg_start
db_create
build
site_start
echo "Open http://127.0.0.1:$PORT/Admin/Login.aspx and log in as admin / admin123 (Ctrl-C stops)."
wait
