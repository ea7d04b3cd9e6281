#!/usr/bin/env bash
# The TelteRo WSE gateway: ./run.sh start | stop | test
# start: installs what is missing, builds, loads the schema into MariaDB and serves the gateway at
# http://127.0.0.1:8080/Gateway.asmx and the stand-in services under http://127.0.0.1:8080/stubs/.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
RUN=$ROOT/run

install() {
    local missing=""
    for p in mono-complete mono-fastcgi-server4 nginx-light mariadb-server openssl; do
        dpkg -s $p >/dev/null 2>&1 || missing="$missing $p"
    done
    if [ -n "$missing" ]; then
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
    fi
}

database() {
    mysqladmin ping >/dev/null 2>&1 || service mariadb start </dev/null >/dev/null 2>&1
    mysql -e "CREATE DATABASE IF NOT EXISTS telte;
        CREATE USER IF NOT EXISTS 'telte'@'localhost' IDENTIFIED BY 'telte';
        GRANT ALL ON telte.* TO 'telte'@'localhost';"
    mysql telte < TelteRo.WSE.DatabaseDAO/schema.sql
}

stop() {
    [ -f "$RUN/nginx.pid" ] && nginx -p "$RUN" -c "$RUN/nginx.conf" -s stop 2>/dev/null || true
    pkill -f "fastcgi-mono-server4.exe.*$RUN" || true
}

start() {
    install
    dotnet build -v q -nologo
    database
    stop
    rm -rf "$RUN/site" "$RUN/stubs"
    mkdir -p "$RUN/site/bin" "$RUN/logs"
    cp TelteRo.WSE.InternalTools/{Gateway.asmx,Web.config} "$RUN/site/"
    cp TelteRo.WSE.InternalTools/bin/Debug/net48/*.dll "$RUN/site/bin/"
    cp -r stubs/services "$RUN/stubs"
    # the gateway's relative log paths (Web.config) are taken from its working folder, run/site
    cd "$RUN/site"
    setsid fastcgi-mono-server4 /applications=/:"$RUN/site" /socket=tcp:127.0.0.1:9000 </dev/null >"$RUN/logs/gateway.out" 2>&1 &
    cd "$RUN/stubs"
    setsid fastcgi-mono-server4 /applications=/stubs:"$RUN/stubs" /socket=tcp:127.0.0.1:9001 </dev/null >"$RUN/logs/stubs.out" 2>&1 &
    cd "$ROOT"
    cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/logs/nginx.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:8080;
        location / { root $RUN/site; fastcgi_pass 127.0.0.1:9000; include /etc/nginx/fastcgi.conf; fastcgi_param PATH_INFO ""; }
        location /stubs/ { root $RUN; fastcgi_pass 127.0.0.1:9001; include /etc/nginx/fastcgi.conf; fastcgi_param PATH_INFO ""; }
    }
}
CONF
    nginx -p "$RUN" -c "$RUN/nginx.conf" -e "$RUN/logs/nginx.log" </dev/null >/dev/null 2>&1
    for i in $(seq 60); do
        curl -sf -o /dev/null http://127.0.0.1:8080/Gateway.asmx && curl -sf -o /dev/null http://127.0.0.1:8080/stubs/DataFeed.asmx && return 0
        sleep 2
    done
    echo "the gateway did not start: see $RUN/logs" >&2
    return 1
}

case "$1" in
    start) start ;;
    stop) stop ;;
    test) start; trap stop EXIT; dotnet test -nologo ;;
    *) echo "usage: $0 start|stop|test" >&2; exit 2 ;;
esac
