#!/usr/bin/env bash
# Builds the site and serves it at http://127.0.0.1:8080/Default.aspx until it is stopped.
set -e
cd "$(dirname "$0")"
web=$PWD/src/ProgrammaticEditor/ProgrammaticEditor
dotnet build -nologo -v q "$web/ProgrammaticEditor.csproj"
tmp=$(mktemp -d)
chmod 755 "$tmp"
ln -s "$web" "$tmp/www"
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$tmp"' EXIT
trap exit INT TERM
fastcgi-mono-server4 /applications=/:"$web" /socket=tcp:127.0.0.1:9000 &
nginx -p "$tmp" -c "$PWD/nginx.conf" -e error.log -g "daemon off;" &
echo "Serving http://127.0.0.1:8080/Default.aspx"
wait
