#!/usr/bin/env bash
# Sourced by run-tests.sh and run-example.sh: installs what is missing from Debian's packages (as
# root), starts MariaDB and gives fresh_db, which makes a fresh database from schema.sql.
set -euo pipefail
cd "$(dirname "${BASH_SOURCE[0]}")/.."
missing=()
for package in mono-complete libgdiplus mariadb-server; do
    dpkg -s "$package" >/dev/null 2>&1 || missing+=("$package")
done
if [ ${#missing[@]} -gt 0 ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
fi
service mariadb start >/dev/null
export MONO_IOMAP=all DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

# fresh_db NAME: drops and recreates the database NAME from schema.sql, for the user lanlevik.
fresh_db() {
    mariadb -e "DROP DATABASE IF EXISTS $1; CREATE DATABASE $1;
        CREATE USER IF NOT EXISTS lanlevik@localhost IDENTIFIED BY 'lanlevik'; GRANT ALL ON $1.* TO lanlevik@localhost;"
    mariadb "$1" < PRIVALIN_DataSource/schema.sql
}
