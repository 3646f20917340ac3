#!/usr/bin/env bash
# Builds the forum, starts it on its own ports with a new database, runs the tests, and stops it all.
set -eu
cd "$(dirname "$0")"
export HTTP_PORT=${HTTP_PORT:-18080} SQL_PORT=${SQL_PORT:-24330} SMTP_PORT=${SMTP_PORT:-12525}
name=${CYM_INSTANCE:-test}
dotnet build Cymevio.sln
./serve.sh stop "$name"
rm -rf ".run/$name"
trap './serve.sh stop "$name"' EXIT
./serve.sh start "$name"
export CYM_URL="http://127.0.0.1:$HTTP_PORT" CYM_MAIL="$PWD/.run/$name/mail" CYM_WWW="$PWD/.run/$name/www"
export CYM_DB="Data Source=127.0.0.1,$SQL_PORT;Initial Catalog=cymevio;User ID=sa;Password=sa"
dotnet test tests/Tests.csproj --no-build "$@"
