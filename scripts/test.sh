#!/usr/bin/env bash
# 安装所需软件，编译，启动站点与数据库（scripts/start.sh），运行全部测试，再停止。
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
"$root/scripts/start.sh"
trap '"$root/scripts/stop.sh"' EXIT
dotnet test "$root/Norvalin.sln" -nologo
