#!/bin/sh
# Starts MariaDB for RENSATIX without a service manager: data in $MARIADB_DIR (default <repo>/.mariadb),
# 127.0.0.1:3306, TLS with a self-signed certificate, the settings the code needs. Does nothing if it answers.
set -e
D=${MARIADB_DIR:-$(cd "$(dirname "$0")/.." && pwd)/.mariadb}
ping() { mariadb-admin --no-defaults -uroot --socket="$D/mysqld.sock" ping >/dev/null 2>&1 || mariadb-admin --no-defaults --protocol=tcp -h127.0.0.1 -P3306 -uroot ping 2>&1 | grep -q "alive\|Access denied"; }
ping && exit 0
mkdir -p "$D/data" "$D/ssl"
if [ ! -f "$D/ssl/server-cert.pem" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
    -keyout "$D/ssl/server-key.pem" -out "$D/ssl/server-cert.pem" 2>/dev/null
fi
cat > "$D/my.cnf" <<CNF
[mariadbd]
datadir=$D/data
socket=$D/mysqld.sock
pid-file=$D/mysqld.pid
log-error=$D/error.log
bind-address=127.0.0.1
port=3306
user=$(id -un)
ssl-cert=$D/ssl/server-cert.pem
ssl-key=$D/ssl/server-key.pem
lower_case_table_names=1
event_scheduler=ON
local_infile=ON
sql_mode=''
max_allowed_packet=256M
skip-name-resolve
character-set-server=utf8mb4
collation-server=utf8mb4_general_ci
CNF
if [ ! -d "$D/data/mysql" ]; then
  mariadb-install-db --defaults-file="$D/my.cnf" --auth-root-authentication-method=normal --skip-test-db >"$D/install.log" 2>&1
fi
setsid mariadbd --defaults-file="$D/my.cnf" </dev/null >/dev/null 2>&1 &
i=0
until ping; do
  i=$((i+1)); [ $i -gt 60 ] && { tail -20 "$D/error.log"; exit 1; }
  sleep 1
done
echo "MariaDB up on 127.0.0.1:3306 (data $D)"
