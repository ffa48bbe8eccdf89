#!/bin/bash
# Builds the site and serves it at http://localhost:1293/ until it is stopped (Ctrl+C).
# Starts PostgreSQL and creates the database from src/App_Data/schema.sql when it is missing,
# the stand-in mail server (each mail sent becomes a file in mail/new),
# fastcgi-mono-server4 and nginx in front of it.
set -e
cd "$(dirname "$0")"
here=$PWD
dotnet build src/OnlineTestApplication.csproj -nologo -v q -clp:ErrorsOnly
service postgresql start >/dev/null
if ! runuser -u postgres -- psql -tAc "SELECT 1 FROM pg_database WHERE datname = 'onlinetest'" | grep -q 1; then
    runuser -u postgres -- psql -qc "CREATE ROLE onlinetest LOGIN PASSWORD 'onlinetest'" 2>/dev/null || true
    runuser -u postgres -- createdb -O onlinetest onlinetest
    PGPASSWORD=onlinetest psql -q -h 127.0.0.1 -U onlinetest -f src/App_Data/schema.sql onlinetest
fi
mkdir -p mail/new mail/cur mail/tmp run
cat > run/nginx.conf <<CONF
user root;
daemon off;
pid $here/run/nginx.pid;
error_log $here/run/nginx.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:1293;
        root $here/src;
        index Default.aspx;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
trap 'kill $(jobs -p) 2>/dev/null' EXIT
trap exit INT TERM
/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox "$here/mail" &
fastcgi-mono-server4 /applications=/:"$here/src" /socket=tcp:127.0.0.1:9000 &
nginx -c "$here/run/nginx.conf" -p "$here/run" &
echo "Serving http://localhost:1293/ (Ctrl+C stops it)"
wait
