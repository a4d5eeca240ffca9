#!/usr/bin/env bash
# Usage: scripts/run.sh test | start
# Installs PostgreSQL from Debian's packages where it is missing, starts it, loads the schema,
# starts the MongoDB stand-in (stubs/MongoStub) on 127.0.0.1:27017 unless that port answers,
# then runs every test (database backend_test) or starts the back end (database backend).
set -euo pipefail
cd "$(dirname "$0")/.."
database=backend
[ "${1:-}" = test ] && database=backend_test

if ! command -v pg_ctlcluster >/dev/null; then
    apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q postgresql
fi
version=$(ls /usr/lib/postgresql | sort -n | tail -1)
pg_ctlcluster "$version" main status >/dev/null || pg_ctlcluster "$version" main start
until runuser -u postgres -- pg_isready -q; do sleep 1; done
runuser -u postgres -- psql -q -c "ALTER USER postgres PASSWORD 'postgres'"
[ "$database" = backend_test ] && runuser -u postgres -- dropdb --if-exists "$database"
runuser -u postgres -- createdb "$database" 2>/dev/null || true
runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 -d "$database" < src/WelbeRex/Core/Infrastructure/SQL/schema.sql

if ! (exec 3<>/dev/tcp/127.0.0.1/27017) 2>/dev/null; then
    dotnet build stubs/MongoStub -v q -o stubs/MongoStub/out
    nohup dotnet stubs/MongoStub/out/MongoStub.dll 27017 >stubs/MongoStub/out/log.txt 2>&1 &
    until (exec 3<>/dev/tcp/127.0.0.1/27017) 2>/dev/null; do sleep 1; done
fi

export ConnectionStrings__Default="Host=127.0.0.1;Port=5432;Database=$database;Username=postgres;Password=postgres"
export ConnectionStrings__MongoDb="mongodb://127.0.0.1:27017/$database"
if [ "$database" = backend_test ]; then
    dotnet test tests
else
    dotnet run --project src
fi
