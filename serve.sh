#!/usr/bin/env bash
# Starts or stops one instance of the forum, all on 127.0.0.1: MariaDB (on a socket), the SQL Server
# stand-in, the mail sink, fastcgi-mono-server4 and nginx. The instance keeps its files in .run/NAME:
# the database, a copy of the web root with this instance's ports and machine key in its web.config, the mail, the logs.
# Usage: serve.sh start|stop NAME, with the ports in HTTP_PORT, SQL_PORT and SMTP_PORT.
set -eu
cd "$(dirname "$0")"
top=$PWD
run=$top/.run/$2

wait_for() { # wait_for WHAT COMMAND...: up to 120 s
	local what=$1; shift
	for _ in $(seq 240); do "$@" 2>/dev/null && return 0; sleep 0.5; done
	echo "$what did not start; see $run/*.log" >&2
	return 1
}
port_open() { (exec 3<>"/dev/tcp/127.0.0.1/$1"); }

stop() {
	for p in nginx fastcgi mailsink sqlserver mariadb; do
		if [ -f "$run/$p.pid" ]; then
			pid=$(cat "$run/$p.pid")
			kill "$pid" 2>/dev/null || true
			for _ in $(seq 100); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
			rm -f "$run/$p.pid"
		fi
	done
}

start() {
	mkdir -p "$run/mail" "$run/www"
	cp -a --remove-destination Cymevio/src/. "$run/www/"
	[ -f "$run/machinekey" ] || od -An -tx1 -N64 /dev/urandom | tr -d ' \n' >"$run/machinekey"
	sed -i -e "s/127.0.0.1,14330/127.0.0.1,$SQL_PORT/" -e "s/127.0.0.1:2525/127.0.0.1:$SMTP_PORT/" \
		-e "s/AutoGenerate,IsolateApps/$(cat "$run/machinekey")/" "$run/www/web.config"

	[ -d "$run/db/mysql" ] || mariadb-install-db --user=root --datadir="$run/db" --auth-root-authentication-method=normal >"$run/mariadb.log" 2>&1
	mariadbd --user=root --datadir="$run/db" --socket="$run/db.sock" --pid-file="$run/mariadb.pid" --log-error="$run/mariadb.log" \
		--skip-networking --sql-mode=MSSQL --lower-case-table-names=1 \
		--character-set-server=utf8mb4 --collation-server=utf8mb4_unicode_ci >>"$run/mariadb.log" 2>&1 &
	wait_for MariaDB test -S "$run/db.sock"

	dotnet stubs/SqlServer/bin/Debug/SqlServer.dll --port "$SQL_PORT" --schema WebClassOne/Cymevio.sql \
		--mariadb "Server=$run/db.sock;Protocol=Unix;User ID=root;Database=cymevio" >"$run/sqlserver.log" 2>&1 &
	echo $! >"$run/sqlserver.pid"
	wait_for "The SQL Server stand-in" port_open "$SQL_PORT"

	python3 mailsink.py "$SMTP_PORT" "$run/mail" >"$run/mailsink.log" 2>&1 &
	echo $! >"$run/mailsink.pid"
	wait_for "The mail sink" port_open "$SMTP_PORT"

	rm -f "$run/fcgi.sock"
	fastcgi-mono-server4 --applications="/:$run/www" --socket="unix:$run/fcgi.sock" \
		--logfile="$run/fastcgi.log" --loglevels=Standard >"$run/fastcgi.out" 2>&1 &
	echo $! >"$run/fastcgi.pid"
	wait_for fastcgi-mono-server4 test -S "$run/fcgi.sock"

	mkdir -p "$run/nginx"
	cat >"$run/nginx.conf" <<CONF
user root;
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx.log;
events {}
http {
	access_log off;
	client_max_body_size 20m;
	client_body_temp_path $run/nginx/body;
	fastcgi_temp_path $run/nginx/fastcgi;
	proxy_temp_path $run/nginx/proxy;
	uwsgi_temp_path $run/nginx/uwsgi;
	scgi_temp_path $run/nginx/scgi;
	server {
		listen 127.0.0.1:$HTTP_PORT;
		root $run/www;
		location / {
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_pass unix:$run/fcgi.sock;
		}
	}
}
CONF
	nginx -c "$run/nginx.conf" -p "$run/nginx"
	wait_for "The forum" curl -sfo /dev/null "http://127.0.0.1:$HTTP_PORT/WebSource/BBS/index.aspx"
}

case $1 in
start) stop; start ;;
stop) stop ;;
esac
