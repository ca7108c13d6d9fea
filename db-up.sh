#!/usr/bin/env bash
# Starts the local PostgreSQL 15 if it is down and creates the role and database brarivan if they are missing.
set -e
if ! command -v pg_ctlcluster >/dev/null 2>&1 || [ ! -d /usr/lib/postgresql/15 ]; then
	apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql-15 >/dev/null
fi
[ -d /etc/postgresql/15/main ] || pg_createcluster 15 main >/dev/null
pg_ctlcluster 15 main status >/dev/null 2>&1 || pg_ctlcluster 15 main start
psql_pg() { su postgres -c "psql -v ON_ERROR_STOP=1 -qtAc \"$1\""; }
[ "$(psql_pg "select 1 from pg_roles where rolname = 'brarivan'")" = 1 ] || psql_pg "create role brarivan login password 'brarivan'"
[ "$(psql_pg "select 1 from pg_database where datname = 'brarivan'")" = 1 ] || psql_pg "create database brarivan owner brarivan"
