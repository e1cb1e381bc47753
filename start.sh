#!/usr/bin/env bash
# Builds the pack, lays out the site in run/<port>/ and serves it on http://127.0.0.1:<port>/
# (default 8080) with fastcgi-mono-server4 behind nginx. NO_BUILD=1 skips the build.
set -e
cd "$(dirname "$0")"
port=${1:-8080}
fcgi=$((port + 1000))
site=$PWD/run/$port
[ -n "$NO_BUILD" ] || dotnet build src
rm -rf "$site"
mkdir -p "$site/bin" "$site/modules/MobilePack"
cp src/bin/Debug/net48/EPiServer.MobilePack.dll src/bin/Debug/net48/EPiServer.dll "$site/bin/"
cp -r stubs/site/. "$site/"
(cd src && find . -name '*.as?x' -o -name '*.Master' | xargs cp --parents -t "$site/modules/MobilePack/")
cat > "$site/nginx.conf" <<CONF
daemon off;
pid $site/nginx.pid;
error_log $site/error.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:$port;
        root $site;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$fcgi;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi &
mono=$!
nginx -c "$site/nginx.conf" -p "$site" &
web=$!
trap 'kill $mono $web 2>/dev/null' EXIT
trap 'exit 1' INT TERM
echo "Serving http://127.0.0.1:$port/modules/MobilePack/MobileSite.aspx?id=2"
wait -n
