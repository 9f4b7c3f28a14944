#!/bin/bash
# Stand-in for SQL Server (can't be had here): installs MariaDB if missing, creates the product's databases from
# Renvivik.Database/sql/*.sql, and starts MariaDB and the TDS stand-in on 127.0.0.1,$SQLSERVER_PORT (default 14330).
# Idempotent: what already runs is left running; a changed stand-in source is rebuilt and restarted ("start.sh restart"
# forces it). stop.sh stops what this script started.
set -e
ROOT=$(cd "$(dirname "$0")/../.." && pwd)
PORT=${SQLSERVER_PORT:-14330}
RUN="$ROOT/.build/run/sqlserver"
mkdir -p "$RUN"
exec 9>"$RUN/lock"; flock 9          # one start at a time (test fixtures may call it together)

# 1. MariaDB (Debian's mariadb-server), in SQL Server's manner: MSSQL sql_mode, names without case.
if ! command -v mariadbd >/dev/null 2>&1; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server mariadb-client >/dev/null
fi
CNF=/etc/mysql/mariadb.conf.d/90-sqlserver-standin.cnf
cat > "$RUN/standin.cnf" <<'EOF'
# Stand-in for SQL Server (can't be had here): MariaDB settings for the TDS stand-in (stubs/SqlServer).
[mysqld]
bind-address = 127.0.0.1
port = 3306
sql_mode = MSSQL,STRICT_TRANS_TABLES,NO_ENGINE_SUBSTITUTION
lower_case_table_names = 1
character-set-server = utf8mb4
collation-server = utf8mb4_general_ci
log_bin_trust_function_creators = 1
EOF
if ! cmp -s "$RUN/standin.cnf" "$CNF"; then
  cp "$RUN/standin.cnf" "$CNF"
  if mariadb-admin ping >/dev/null 2>&1; then mariadb-admin shutdown; sleep 2; fi
fi
if ! mariadb-admin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (nohup mariadbd-safe --user=mysql >"$RUN/mariadb.log" 2>&1 9>&- &)
  touch "$RUN/started-mariadb"
  i=0; until mariadb-admin ping >/dev/null 2>&1; do i=$((i+1)); [ $i -gt 60 ] && { echo "MariaDB did not start" >&2; exit 1; }; sleep 1; done
fi

# 2. The product's databases: every .sql file, in name order (each file is re-runnable).
for f in "$ROOT"/Renvivik.Database/sql/*.sql; do
  [ -f "$f" ] || continue
  mariadb --default-character-set=utf8mb4 < "$f" || { echo "failed: $f" >&2; exit 1; }
done

# 3. The TDS stand-in.
DLL="$RUN/bin/SqlServerStandIn.dll"
if [ ! -f "$DLL" ] || [ -n "$(find "$ROOT/stubs/SqlServer" \( -path '*/obj' -o -path '*/bin' \) -prune -o \( -name '*.cs' -o -name '*.csproj' \) -newer "$DLL" -print | head -1)" ] || [ "$1" = "restart" ]; then
  dotnet build "$ROOT/stubs/SqlServer/SqlServer.csproj" -c Release -o "$RUN/bin" -p:ARTIFACTS_TAG=standin -nologo -v q --disable-build-servers >"$RUN/build.log" 2>&1 9>&- || { cat "$RUN/build.log" >&2; exit 1; }
  [ -f "$RUN/pid" ] && kill "$(cat "$RUN/pid")" 2>/dev/null && sleep 1 || true
fi
if ! bash -c "exec 3<>/dev/tcp/127.0.0.1/$PORT" 2>/dev/null; then
  nohup dotnet "$DLL" --port "$PORT" >"$RUN/standin.log" 2>&1 9>&- &
  echo $! > "$RUN/pid"
  i=0; until bash -c "exec 3<>/dev/tcp/127.0.0.1/$PORT" 2>/dev/null; do i=$((i+1)); [ $i -gt 30 ] && { cat "$RUN/standin.log" >&2; exit 1; }; sleep 1; done
fi
echo "SQL Server stand-in on 127.0.0.1,$PORT (MariaDB 127.0.0.1:3306); log $RUN/standin.log"
