#!/bin/sh
# Starts the private apache2 (mod_dav, mod_dav_fs) that the example talks to, from the same
# webdav-apache2.conf the tests use: 127.0.0.1, port $1 (default 8765), a fresh temp dir as
# ServerRoot/DocumentRoot. Stop it with the kill command it prints (its own process id).
set -e
port=${1:-8765}
here=$(cd "$(dirname "$0")" && pwd)
root=$(mktemp -d /tmp/webdav-example.XXXXXX)
mkdir "$root/dav"
chmod 777 "$root" "$root/dav"
WEBDAV_ROOT="$root" WEBDAV_PORT="$port" /usr/sbin/apache2 -f "$here/webdav-apache2.conf"
sleep 1
echo "WebDAV server: http://127.0.0.1:$port/"
echo "Stop it with:  kill \$(cat $root/httpd.pid)"
