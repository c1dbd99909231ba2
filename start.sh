#!/bin/bash
# Starts the portal site: builds the solution, copies what every part and stand-in built (bin/Debug)
# into web/bin, and serves web/ with fastcgi-mono-server4 behind nginx on 127.0.0.1:$PORT (default
# 8080). Stopping this script (Ctrl-C) stops both servers.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
ROOT=$(pwd)
dotnet build AlvoVex.slnx -v q -nologo
mkdir -p web/bin
for DIR in */bin/Debug stubs/*/bin/Debug; do
	if [ "$DIR" != "tests/bin/Debug" ]; then
		cp -a "$DIR"/. web/bin/
	fi
done
TMP=$(mktemp -d)
cat > "$TMP/nginx.conf" <<CONF
user $(id -un);
worker_processes 1;
pid $TMP/nginx.pid;
error_log $TMP/nginx-error.log;
events { }
http {
	access_log off;
	client_max_body_size 50m;
	client_body_temp_path $TMP/body;
	fastcgi_temp_path $TMP/fastcgi;
	proxy_temp_path $TMP/proxy;
	uwsgi_temp_path $TMP/uwsgi;
	scgi_temp_path $TMP/scgi;
	server {
		listen 127.0.0.1:$PORT;
		root $ROOT/web;
		index Index.aspx;
		location ~* ^/(bin|App_Data)(/|\$) { deny all; }
		location / {
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_pass unix:$TMP/fastcgi.sock;
		}
	}
}
CONF
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$ROOT/web" /socket=unix:"$TMP/fastcgi.sock" > "$TMP/mono.log" 2>&1 &
MONO_PID=$!
nginx -c "$TMP/nginx.conf" -p "$TMP" -g "daemon off;" &
NGINX_PID=$!
trap 'kill $NGINX_PID $MONO_PID 2>/dev/null; wait 2>/dev/null; rm -rf "$TMP"' EXIT
trap 'exit 0' INT TERM
echo "GoldenPortal: http://127.0.0.1:$PORT/  (logs in $TMP; Ctrl-C stops)"
wait
