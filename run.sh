#!/usr/bin/env bash
# 构建并在 http://127.0.0.1:8080/ 提供网站：fastcgi-mono-server4 在 nginx 之后，
# IP 定位服务的替代件在 8081 端口（Install/webconfig.txt 中的 IPLocationUrl 指向它）
set -e
cd "$(dirname "$0")"
dotnet build MyCms.sln
site="$PWD/001_MyCms/src"
port=${PORT:-8080}
fastcgi=${FASTCGI_PORT:-9000}
temp=$(mktemp -d)
chmod 755 "$temp"
sed -e "s#@PORT@#$port#; s#@FASTCGI@#$fastcgi#; s#@ROOT@#$site#; s#@TEMP@#$temp#" nginx.conf > "$temp/nginx.conf"
mono stubs/IPLocation/bin/Debug/net48/IPLocation.exe 8081 &
iplocation=$!
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fastcgi &
trap "kill $iplocation $! 2>/dev/null; rm -rf '$temp'" EXIT
echo "MyCms: http://127.0.0.1:$port/ (新站点请打开 /Install/Default.aspx)"
nginx -c "$temp/nginx.conf"
