#!/usr/bin/env bash
# Makes a fresh MariaDB database for BookingApp: installs mariadb-server when it is missing,
# starts it, (re)creates the database DBNAME and the application user, and loads BookingApp.sql.
# Usage: bash setup.sh DBNAME
set -euo pipefail
db="${1:?usage: setup.sh DBNAME}"
here="$(cd "$(dirname "$0")" && pwd)"

if ! command -v mariadbd >/dev/null 2>&1 && ! command -v mysqld >/dev/null 2>&1; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi

if ! mariadb-admin ping --silent >/dev/null 2>&1; then
    service mariadb start >/dev/null 2>&1 || (mysqld_safe >/dev/null 2>&1 &)
    for _ in $(seq 1 60); do
        mariadb-admin ping --silent >/dev/null 2>&1 && break
        sleep 1
    done
fi

mariadb -uroot <<SQL
DROP DATABASE IF EXISTS \`$db\`;
CREATE DATABASE \`$db\` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS 'bookingapp'@'localhost' IDENTIFIED BY 'bookingapp';
CREATE USER IF NOT EXISTS 'bookingapp'@'127.0.0.1' IDENTIFIED BY 'bookingapp';
GRANT ALL PRIVILEGES ON \`$db\`.* TO 'bookingapp'@'localhost';
GRANT ALL PRIVILEGES ON \`$db\`.* TO 'bookingapp'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL
mariadb -uroot "$db" < "$here/BookingApp.sql"
echo "database $db ready"
