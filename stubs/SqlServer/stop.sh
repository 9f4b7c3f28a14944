#!/bin/bash
# Stand-in for SQL Server (can't be had here): stops the TDS stand-in, and MariaDB if start.sh started it.
ROOT=$(cd "$(dirname "$0")/../.." && pwd)
RUN="$ROOT/.build/run/sqlserver"
if [ -f "$RUN/pid" ]; then kill "$(cat "$RUN/pid")" 2>/dev/null || true; rm -f "$RUN/pid"; fi
if [ -f "$RUN/started-mariadb" ]; then mariadb-admin shutdown 2>/dev/null || true; rm -f "$RUN/started-mariadb"; fi
