#!/usr/bin/env bash
# Starts Debian's MariaDB on 127.0.0.1:3306 for the MySQL grader (RalsaNia.MySQLPing) and its tests,
# and creates the account they log in with: user ralsania, password ralsania, owning every database
# named ralsania_*. Run as root; running it again while the server is up only re-checks the account.
set -e
if ! command -v mariadbd > /dev/null; then
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server > /dev/null
fi
if ! mariadb-admin ping --silent > /dev/null 2>&1; then
    mkdir -p /run/mysqld
    chown mysql:mysql /run/mysqld
    if [ ! -d /var/lib/mysql/mysql ]; then
        mariadb-install-db --user=mysql --datadir=/var/lib/mysql > /dev/null
    fi
    setsid nohup mariadbd --user=mysql --bind-address=127.0.0.1 --port=3306 > /tmp/mariadb.log 2>&1 < /dev/null &
    for i in $(seq 60); do
        mariadb-admin ping --silent > /dev/null 2>&1 && break
        sleep 1
    done
fi
mariadb -uroot <<'SQL'
CREATE USER IF NOT EXISTS 'ralsania'@'127.0.0.1' IDENTIFIED BY 'ralsania';
CREATE USER IF NOT EXISTS 'ralsania'@'localhost' IDENTIFIED BY 'ralsania';
GRANT ALL PRIVILEGES ON `ralsania\_%`.* TO 'ralsania'@'127.0.0.1';
GRANT ALL PRIVILEGES ON `ralsania\_%`.* TO 'ralsania'@'localhost';
SQL
