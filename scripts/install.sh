#!/usr/bin/env bash
# 安装运行与测试所需的软件包（Mono、fastcgi-mono-server4、nginx、MariaDB），已装则跳过。
set -e
if ! command -v mono >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null \
   || ! command -v nginx >/dev/null || ! command -v mariadbd >/dev/null; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete mono-fastcgi-server4 nginx-light mariadb-server
fi
