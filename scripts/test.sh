#!/usr/bin/env bash
# 安装所需软件，编译并运行全部测试。
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
"$root/scripts/install.sh"
dotnet test "$root/Norvalin.sln" -nologo
