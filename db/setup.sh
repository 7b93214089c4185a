#!/usr/bin/env bash
# Installs MariaDB from Debian's packages when it is missing, starts it and loads the ranking schema.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mariadb >/dev/null || ! [ -x /usr/sbin/mariadbd ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
service mariadb start
mariadb < schema.sql
