#!/usr/bin/env bash
# Builds the forum and starts it with its database and mail sink; Ctrl-C stops it all.
set -eu
cd "$(dirname "$0")"
export HTTP_PORT=${HTTP_PORT:-8080} SQL_PORT=${SQL_PORT:-14330} SMTP_PORT=${SMTP_PORT:-2525}
name=${CYM_INSTANCE:-start}
dotnet build Cymevio.sln
trap './serve.sh stop "$name"' EXIT
./serve.sh start "$name"
echo "Forum:       http://127.0.0.1:$HTTP_PORT/WebSource/BBS/index.aspx"
echo "Back office: http://127.0.0.1:$HTTP_PORT/AboutAdmin/login.aspx"
echo "Mail the site sends lands in .run/$name/mail. Ctrl-C stops it all."
sleep infinity &
wait
