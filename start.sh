#!/usr/bin/env bash
# Builds the site (when needed), starts the SQL Server and SMTP stand-ins, fastcgi-mono-server4 and nginx, all on
# 127.0.0.1, and prints the site's address.   ./start.sh        start
#                                              ./start.sh stop   stop what it started
# Settings, from the environment: SITE_PORT (8080), FASTCGI_PORT (9000), SQL_PORT (14330), RUN_DIR (./run: the
# database, logs and pid files; a new RUN_DIR means a fresh database), SMTP_PORT (2525, or the next free port: the
# SMTP stand-in, which stores the site's mail in RUN_DIR/mail), GATEWAY_PORT (a free port: the site's outgoing web
# requests, such as Alipay's notify check, go through an HTTP proxy at 127.0.0.1:GATEWAY_PORT, written to
# RUN_DIR/gateway.port; the gateways are not rebuilt, so nothing answers there unless a test or a try plays one).
# The site is served from RUN_DIR/web: links to the web root's files and folders, but an App_Data of its own
# (its connection string, backups), so that several sites can run side by side.
set -euo pipefail
ROOT=$(cd "$(dirname "$0")" && pwd)
WEB=$ROOT/DalvoDor.Web/src/Dalvodor/Web
SITE_PORT=${SITE_PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
SQL_PORT=${SQL_PORT:-14330}
RUN=${RUN_DIR:-$ROOT/run}
mkdir -p "$RUN"
RUN=$(cd "$RUN" && pwd)

stop() {
    for name in nginx fastcgi smtp sql; do
        if [ -f "$RUN/$name.pid" ]; then
            kill "$(cat "$RUN/$name.pid")" 2>/dev/null || true
            rm -f "$RUN/$name.pid"
        fi
    done
}

if [ "${1:-}" = "stop" ]; then
    stop
    exit 0
fi
stop

wait_port() {  # wait_port PORT NAME LOG
    for _ in $(seq 1 150); do
        if (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; then return 0; fi
        sleep 0.2
    done
    echo "$2 did not start on 127.0.0.1:$1; see $3" >&2
    tail -n 20 "$3" >&2
    exit 1
}

# (one build at a time, when several sites start side by side)
flock /tmp/dalvodor-build.lock dotnet build "$ROOT/DalvoDor.slnx" -nologo -v q > "$RUN/build.log" 2>&1 || { tail -n 30 "$RUN/build.log" >&2; exit 1; }

dotnet "$ROOT/stubs/SqlServerStandIn/bin/Debug/net10.0/SqlServerStandIn.dll" --port "$SQL_PORT" --database "$RUN/shop.db" \
    --schema "$WEB/App_Data/schema.sql" --schema "$WEB/App_Data/seed.sql" > "$RUN/sql.log" 2>&1 &
echo $! > "$RUN/sql.pid"
wait_port "$SQL_PORT" "The SQL Server stand-in" "$RUN/sql.log"

free_port() {  # free_port PORT: PORT, or the next port up that nothing listens on
    local port=$1
    while (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do port=$((port + 1)); done
    echo "$port"
}
SMTP_PORT=${SMTP_PORT:-$(free_port 2525)}
GATEWAY_PORT=${GATEWAY_PORT:-$(free_port $((20000 + RANDOM % 12000)))}
echo "$GATEWAY_PORT" > "$RUN/gateway.port"
dotnet "$ROOT/stubs/SmtpStandIn/bin/Debug/net10.0/SmtpStandIn.dll" --port "$SMTP_PORT" --folder "$RUN/mail" > "$RUN/smtp.log" 2>&1 &
echo $! > "$RUN/smtp.pid"
wait_port "$SMTP_PORT" "The SMTP stand-in" "$RUN/smtp.log"

mkdir -p "$RUN/web/App_Data"
for entry in "$WEB"/*; do
    [ "$(basename "$entry")" = App_Data ] || ln -sfn "$entry" "$RUN/web/"
done
cat > "$RUN/web/App_Data/connections.config" <<CONF
<connectionStrings>
  <add name="DalvoDor" connectionString="Data Source=127.0.0.1,$SQL_PORT;Initial Catalog=DalvoDor;User ID=sa;Password=sa;" providerName="System.Data.SqlClient" />
</connectionStrings>
CONF
cat > "$RUN/web/App_Data/smtp.config" <<CONF
<smtp deliveryMethod="Network"><network host="127.0.0.1" port="$SMTP_PORT" /></smtp>
CONF

MONO_IOMAP=all http_proxy=http://127.0.0.1:$GATEWAY_PORT no_proxy=127.0.0.1,localhost fastcgi-mono-server4 --applications=/:"$RUN/web" --socket=tcp:127.0.0.1:"$FASTCGI_PORT" \
    --printlog --loglevels=Standard > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
wait_port "$FASTCGI_PORT" "fastcgi-mono-server4" "$RUN/fastcgi.log"

mkdir -p "$RUN/nginx"
cat > "$RUN/nginx.conf" <<CONF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
    access_log $RUN/nginx-access.log;
    client_body_temp_path $RUN/nginx;
    fastcgi_temp_path $RUN/nginx;
    proxy_temp_path $RUN/nginx;
    uwsgi_temp_path $RUN/nginx;
    scgi_temp_path $RUN/nginx;
    client_max_body_size 20m;
    charset utf-8;
    server {
        listen 127.0.0.1:$SITE_PORT;
        root $RUN/web;
        # the shop's pages link the cart as Shopping/Cart.aspx (add, delete, clear, the cart form, CheckBuy's way
        # back): it is User/UserCart (Mono's urlMappings would drop the query string)
        location = /Shopping/Cart.aspx { rewrite ^ /User/UserCart.aspx last; }
        # The pages link the generated sign-in pages as /login/, which mainpage writes into Login/.
        location /login/ { rewrite ^/login/(.*)\$ /Login/\$1 last; }
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_index index.html;
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
        }
    }
}
CONF
nginx -c "$RUN/nginx.conf" -p "$RUN/nginx" -e "$RUN/nginx-error.log"
wait_port "$SITE_PORT" "nginx" "$RUN/nginx-error.log"
echo "The site is at http://127.0.0.1:$SITE_PORT/ (admin: http://127.0.0.1:$SITE_PORT/admin/Index.aspx)"
