#!/usr/bin/env bash
# 停止 scripts/start.sh 启动的 nginx、fastcgi-mono-server4 与 MariaDB，并等它们退出。
run=$(cd "$(dirname "$0")/.." && pwd)/.run
for name in nginx fastcgi mariadb; do
  [ -f "$run/$name.pid" ] || continue
  pid=$(cat "$run/$name.pid")
  kill "$pid" 2>/dev/null
  for i in $(seq 100); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
  rm -f "$run/$name.pid"
done
