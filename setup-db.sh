#!/usr/bin/env bash
# Starts the local PostgreSQL 15 server, then creates the role and database that the tests'
# App.config names and applies the schema. Running it again does no harm.
set -euo pipefail
cd "$(dirname "$0")"

if [ ! -x /usr/lib/postgresql/15/bin/postgres ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql-15
fi
pg_ctlcluster 15 main status >/dev/null || pg_ctlcluster 15 main start

as_postgres() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -tAc "$1"; }
[ "$(as_postgres "SELECT 1 FROM pg_roles WHERE rolname = 'staff'")" = 1 ] ||
  as_postgres "CREATE ROLE staff LOGIN PASSWORD 'staff'"
[ "$(as_postgres "SELECT 1 FROM pg_database WHERE datname = 'staffdb'")" = 1 ] ||
  as_postgres "CREATE DATABASE staffdb OWNER staff"

PGPASSWORD=staff psql -v ON_ERROR_STOP=1 -q -h localhost -U staff -d staffdb \
  -f Zalvavel.DatabaseUnitTesting.Core/schema.sql
