#!/usr/bin/env bash
# 停止 scripts/start.sh 启动的 nginx、fastcgi-mono-server4 与 MariaDB。
run=$(cd "$(dirname "$0")/.." && pwd)/.run
for name in nginx fastcgi mariadb; do
  [ -f "$run/$name.pid" ] && kill "$(cat "$run/$name.pid")" 2>/dev/null
  rm -f "$run/$name.pid"
done
sleep 2
