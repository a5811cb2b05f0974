#!/bin/bash
# Installs what is missing, starts PostgreSQL, builds the site and serves it on http://127.0.0.1:8080 until stopped.
set -e
cd "$(dirname "$0")"
dpkg -s mono-complete mono-fastcgi-server4 nginx-light postgresql >/dev/null 2>&1 || {
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mono-fastcgi-server4 nginx-light postgresql
}
trap 'nginx -s quit -c "$PWD/nginx.conf"; service postgresql stop' EXIT
service postgresql start
su postgres -c "psql -qc \"ALTER USER postgres PASSWORD 'postgres'\""
dotnet build src
mkdir -p src/Files src/Images
nginx -c "$PWD/nginx.conf"
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000
