#!/usr/bin/env bash
# Starts the sample site on http://127.0.0.1:$SITE_PORT/ (default 8080) under nginx + fastcgi-mono-server4,
# in the background, and waits until it answers. "run.sh stop" stops the instance on that port (and removes its folder).
# Each port has its own nginx conf, pid files, socket and logs under ${TMPDIR:-/tmp}/ixvivex-site-$SITE_PORT.
set -e
SITE="$(cd "$(dirname "$0")" && pwd)"
ROOT="$(cd "$SITE/../.." && pwd)"
PORT="${SITE_PORT:-8080}"
RUN="${TMPDIR:-/tmp}/ixvivex-site-$PORT"

stop() {
    [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
    [ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true
    rm -f "$RUN/nginx.pid" "$RUN/fastcgi.pid" "$RUN/fcgi.sock"
}
if [ "$1" = "stop" ]; then stop; rm -rf "$RUN"; exit 0; fi
stop
mkdir -p "$RUN" "$SITE/bin" "$SITE/App_Data" "$SITE/upload"

# bin/: the built assemblies (IXVIVEX.Web.Controls brings IXVIVEX.Web and IXVIVEX.Common), and the
# IXVIVEX.OpenOffice stand-in that the document viewer loads by name
# (one build at a time when several instances start together)
(
    flock 9
    dotnet build "$ROOT/IXVIVEX.Web.Controls/IXVIVEX.Web.Controls.csproj" -nologo -v q
    dotnet build "$ROOT/stubs/IXVIVEX.OpenOffice/IXVIVEX.OpenOffice.csproj" -nologo -v q
    cp -u "$ROOT"/IXVIVEX.Web.Controls/bin/Debug/net48/*.dll "$ROOT"/stubs/IXVIVEX.OpenOffice/bin/Debug/net48/IXVIVEX.OpenOffice.dll "$SITE/bin/"
) 9> "${TMPDIR:-/tmp}/ixvivex-site-build.lock"

cat > "$RUN/nginx.conf" <<CONF
user $(id -un) $(id -gn);
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
    include /etc/nginx/mime.types;
    access_log $RUN/nginx-access.log;
    client_body_temp_path $RUN/client_body;
    fastcgi_temp_path $RUN/fastcgi_temp;
    proxy_temp_path $RUN/proxy_temp;
    uwsgi_temp_path $RUN/uwsgi_temp;
    scgi_temp_path $RUN/scgi_temp;
    client_max_body_size 100m;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        # jQuery from Debian's libjs-jquery
        location /javascript/ { alias /usr/share/javascript/; }
        location / {
            index Default.aspx;
            fastcgi_index Default.aspx;
            fastcgi_pass unix:$RUN/fcgi.sock;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF

cd "$SITE"
MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$SITE" /socket=unix:"$RUN/fcgi.sock" \
    /logfile="$RUN/fastcgi.log" > "$RUN/fastcgi.out" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
for i in $(seq 1 50); do [ -S "$RUN/fcgi.sock" ] && break; sleep 0.2; done
chmod 666 "$RUN/fcgi.sock"
nginx -p "$RUN" -c "$RUN/nginx.conf" -e "$RUN/nginx-error.log"

# the first request compiles the site; wait for it
for i in $(seq 1 120); do
    if curl -s -o /dev/null "http://127.0.0.1:$PORT/Default.aspx"; then
        echo "site: http://127.0.0.1:$PORT/Default.aspx (logs in $RUN; stop with: SITE_PORT=$PORT $0 stop)"
        exit 0
    fi
    sleep 0.5
done
echo "site did not answer; see $RUN" >&2
exit 1
