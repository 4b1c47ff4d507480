#!/usr/bin/env bash
# 启动站点：安装所需软件，启动 MariaDB 并按 database/norvalin.sql 重建数据库，
# 编译，再由 fastcgi-mono-server4 与 nginx 在 http://127.0.0.1:8080/ 提供 Norvalin.WebUI/src。
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
run=$root/.run
mkdir -p "$run"
"$root/scripts/install.sh"
"$root/scripts/stop.sh" >/dev/null 2>&1 || true

# MariaDB：独立的数据目录，表名不区分大小写（代码里 Spos 与 spos 并用）
if [ ! -d "$run/mysql/mysql" ]; then
  mariadb-install-db --user=root --datadir="$run/mysql" --lower-case-table-names=1 >"$run/mariadb-install.log" 2>&1
fi
mariadbd --user=root --datadir="$run/mysql" --socket="$run/mysqld.sock" --pid-file="$run/mariadb.pid" \
  --lower-case-table-names=1 --bind-address=127.0.0.1 --port=3306 >"$run/mariadb.log" 2>&1 &
for i in $(seq 60); do mariadb-admin --socket="$run/mysqld.sock" ping >/dev/null 2>&1 && break; sleep 1; done
sql="mariadb --socket=$run/mysqld.sock -uroot"
$sql <<'SQL'
DROP DATABASE IF EXISTS norvalin;
CREATE DATABASE norvalin CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'norvalin'@'localhost' IDENTIFIED BY 'norvalin';
CREATE USER IF NOT EXISTS 'norvalin'@'127.0.0.1' IDENTIFIED BY 'norvalin';
GRANT ALL ON norvalin.* TO 'norvalin'@'localhost';
GRANT ALL ON norvalin.* TO 'norvalin'@'127.0.0.1';
SQL
$sql norvalin <"$root/database/norvalin.sql"

dotnet build "$root/Norvalin.sln" -nologo -v q

site=$root/Norvalin.WebUI/src
# Web.config 一改，Mono 便当场卸载站点，正在保存设置的页面会被截断（空白页），随后的请求也会失败；
# 故关掉 Mono 的文件监视：设置页存入 Web.config 的设置在下次启动时生效。
MONO_MANAGED_WATCHER=disabled fastcgi-mono-server4 /applications=/:"$site"/ /socket=tcp:127.0.0.1:9000 >"$run/fastcgi.log" 2>&1 &
echo $! >"$run/fastcgi.pid"

cat >"$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
  include /etc/nginx/mime.types;
  access_log $run/nginx-access.log;
  client_body_temp_path $run/nginx-body;
  fastcgi_temp_path $run/nginx-fastcgi;
  proxy_temp_path $run/nginx-proxy;
  uwsgi_temp_path $run/nginx-uwsgi;
  scgi_temp_path $run/nginx-scgi;
  client_max_body_size 20m;
  fastcgi_buffer_size 16k;
  fastcgi_buffers 8 16k;
  server {
    listen 127.0.0.1:8080;
    root $site;
    location / {
      index Default.aspx;
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
nginx -c "$run/nginx.conf" >"$run/nginx.log" 2>&1 &

for i in $(seq 120); do
  if [ "$(curl -s -o /dev/null -m 60 -w "%{http_code}" http://127.0.0.1:8080/Ajax/TagAjax.aspx)" = 200 ]; then
    echo "Norvalin is running at http://127.0.0.1:8080/ (scripts/stop.sh stops it)"
    exit 0
  fi
  sleep 1
done
echo "the site did not start: see the logs in .run/" >&2
exit 1
