# Shared steps of the start and test commands: PostgreSQL, database, build, site.
# Settings (environment): PORT (web; the map server stand-in takes PORT+1), FCGIPORT (FastCGI), PGPORT (database), RUN (state folder).
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
PGBIN=$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -n 1)
export MONO_IOMAP=all

install_packages() {
  local need=()
  command -v mono >/dev/null || need+=(mono-complete)
  command -v fastcgi-mono-server4 >/dev/null || need+=(mono-fastcgi-server4)
  command -v nginx >/dev/null || need+=(nginx-light)
  [ -n "$PGBIN" ] || need+=(postgresql)
  if [ ${#need[@]} -gt 0 ]; then
    apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${need[@]}"
    PGBIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
  fi
}

as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

pg_start() {
  mkdir -p "$RUN"
  if [ ! -d "$RUN/pg" ]; then
    mkdir -p "$RUN/pg" && [ "$(id -u)" != 0 ] || chown postgres "$RUN/pg"
    as_pg "$PGBIN/initdb" -D "$RUN/pg" -U postgres --auth=trust -E UTF8 >/dev/null
  fi
  as_pg "$PGBIN/pg_ctl" -D "$RUN/pg" -l "$RUN/pg/server.log" -w \
    -o "-p $PGPORT -k /tmp -c listen_addresses=127.0.0.1" start >/dev/null
}

# Creates the database from stubs/OracleClient/oracle.sql and db/*.sql; FRESH=1 drops it first.
db_create() {
  local psql=(psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$PGPORT" -U postgres)
  [ "${FRESH:-0}" = 1 ] && "${psql[@]}" -c "DROP DATABASE IF EXISTS ralnefen" postgres
  if ! "${psql[@]}" -tAc "SELECT 1 FROM pg_database WHERE datname='ralnefen'" postgres | grep -q 1; then
    "${psql[@]}" -c "DO \$\$BEGIN IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname='ralnefen') THEN CREATE ROLE ralnefen LOGIN; END IF; END\$\$" postgres
    "${psql[@]}" -c "CREATE DATABASE ralnefen OWNER ralnefen" postgres
    for f in "$ROOT/stubs/OracleClient/oracle.sql" "$ROOT"/db/*.sql; do
      PGOPTIONS='--client-min-messages=warning' "${psql[@]}" -U ralnefen -f "$f" ralnefen
    done
  fi
}

build() {
  (cd "$ROOT" && dotnet build Web.csproj -nologo -v q)
}

# Serves $SITE (default site/; the test command serves a copy, so a running start is not disturbed).
site_start() {
  local site="${SITE:-$ROOT/site}"
  mkdir -p "$site"/{Files/autograph,tempDoc,tempImg,FileUpLoad,DesignSchemeTempalte/Tempalte} "$RUN/nginx"
  cat > "$site/local.config" <<CONF
<appSettings>
  <add key="ConnectionString" value="Host=127.0.0.1;Port=$PGPORT;Database=ralnefen;Username=ralnefen;No Reset On Close=true" />
  <add key="MapServer" value="http://127.0.0.1:$((PORT + 1))" />
</appSettings>
CONF
  sed -e "s#@PORT@#$PORT#g; s#@FCGIPORT@#$FCGIPORT#g; s#@SITE@#$site#g; s#@RUN@#$RUN#g; s#@ROOT@#$ROOT#g" \
    "$ROOT/scripts/nginx.conf" > "$RUN/nginx/nginx.conf"
  nohup mono "$ROOT/stubs/MapServer/bin/Debug/MapServer.exe" $((PORT + 1)) > "$RUN/mapserver.log" 2>&1 &
  echo $! > "$RUN/mapserver.pid"
  nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:"$FCGIPORT" \
    > "$RUN/fastcgi.log" 2>&1 &
  echo $! > "$RUN/fastcgi.pid"
  nginx -c "$RUN/nginx/nginx.conf" -p "$RUN/nginx"
  for i in $(seq 1 120); do
    curl -s -m 20 "http://127.0.0.1:$PORT/Admin/Login.aspx" | grep -q txtUserCode && return 0
    sleep 1
  done
  echo "site did not answer on port $PORT; see $RUN/fastcgi.log" >&2; return 1
}

stop_all() {
  [ -f "$RUN/nginx/nginx.pid" ] && kill "$(cat "$RUN/nginx/nginx.pid")" 2>/dev/null
  [ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null
  [ -f "$RUN/mapserver.pid" ] && kill "$(cat "$RUN/mapserver.pid")" 2>/dev/null
  [ -d "$RUN/pg" ] && as_pg "$PGBIN/pg_ctl" -D "$RUN/pg" -m fast stop >/dev/null 2>&1
  return 0
}
