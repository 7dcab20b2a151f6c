#!/usr/bin/env bash
# 构建并在 http://127.0.0.1:8080/ 提供网站：fastcgi-mono-server4 在 nginx 之后
set -e
cd "$(dirname "$0")"
dotnet build MyCms.sln
site="$PWD/001_MyCms/src"
port=${PORT:-8080}
fastcgi=${FASTCGI_PORT:-9000}
temp=$(mktemp -d)
chmod 755 "$temp"
sed -e "s#@PORT@#$port#; s#@FASTCGI@#$fastcgi#; s#@ROOT@#$site#; s#@TEMP@#$temp#" nginx.conf > "$temp/nginx.conf"
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fastcgi &
trap "kill $! 2>/dev/null; rm -rf '$temp'" EXIT
echo "MyCms: http://127.0.0.1:$port/ (新站点请打开 /Install/Default.aspx)"
nginx -c "$temp/nginx.conf"
