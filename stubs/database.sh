#!/usr/bin/env bash
# Stand-in database server. SQL Server can't be had here, so a local PostgreSQL 15 cluster on
# localhost:54329 plays its part. Initializes the cluster once, starts it and creates anew the
# program's database (schema src/Database/WelsaDex.sql, sample data stubs/WelsaDexSample.sql) and a
# scientific-terms database (stubs/ScientificTerms.sql). "stubs/database.sh stop" stops it.
set -e
cd "$(dirname "$0")/.."
BIN=/usr/lib/postgresql/15/bin
DATA=/var/tmp/welsadex-pg
PORT=54329
run() { su postgres -c "cd /tmp && $*"; }
if [ "$1" = stop ]; then run "$BIN/pg_ctl -D $DATA -m fast stop"; exit; fi
if [ ! -f $DATA/PG_VERSION ]; then
    mkdir -p $DATA && chown postgres $DATA
    run "$BIN/initdb -A trust -U postgres -D $DATA" >/dev/null
fi
# A pid file left by a server that was not shut down may name a live process: ask the port instead.
if ! $BIN/pg_isready -q -h localhost -p $PORT; then
    rm -f $DATA/postmaster.pid
    run "$BIN/pg_ctl -D $DATA -l $DATA/log -w -o \"-p $PORT -k /tmp -c listen_addresses=localhost\" start"
fi
psql() { PGOPTIONS="-c client_min_messages=warning" $BIN/psql -h localhost -p $PORT -U postgres -v ON_ERROR_STOP=1 -q "$@"; }
for db in WelsaDex DiversityScientificTerms; do
    psql -d postgres -c "DROP DATABASE IF EXISTS \"$db\" WITH (FORCE)" -c "CREATE DATABASE \"$db\""
done
psql -d WelsaDex -f src/Database/WelsaDex.sql -f stubs/WelsaDexSample.sql
psql -d DiversityScientificTerms -f stubs/ScientificTerms.sql
