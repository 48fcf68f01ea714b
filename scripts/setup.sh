#!/usr/bin/env bash
# Sourced by run-tests.sh and run-example.sh: installs what is missing from Debian's packages (as
# root), starts MariaDB, and gives fresh_db and the stand-ins' starters; what they start stops
# when the sourcing script ends.
set -euo pipefail
cd "$(dirname "${BASH_SOURCE[0]}")/.."
missing=()
for package in mono-complete libgdiplus mariadb-server python3 python3-aiosmtpd openssl ca-certificates; do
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

started=()
trap 'kill "${started[@]}" 2>/dev/null || true' EXIT

wait_port() {
    for _ in $(seq 50); do (exec 3<>"/dev/tcp/localhost/$1") 2>/dev/null && return; sleep 0.2; done
    echo "nothing answers on port $1" >&2; return 1
}

# start_shop PORT: the shop webservice stand-in, its API key SHOP_KEY and images under SHOP_IMAGES.
start_shop() {
    export SHOP_URL="http://localhost:$1/" SHOP_KEY=test-api-key SHOP_IMAGES="$PWD/.run/shop-images"
    mkdir -p "$SHOP_IMAGES"
    /usr/bin/python3 stubs/shop/shop.py "$1" "$SHOP_KEY" stubs/shop/carriers.json "$SHOP_IMAGES" 2>>.run/shop.log &
    started+=($!)
    wait_port "$1"
}

# start_smtp USER PASSWORD: the SMTP stand-in on localhost:587, its messages in MAIL_FOLDER. Its
# self-signed certificate for localhost joins the machine's trust, which Mono's store follows.
start_smtp() {
    export MAIL_FOLDER="$PWD/.run/mail"
    local certificate=/usr/local/share/ca-certificates/lanlevik-smtp-localhost.crt key=/etc/ssl/private/lanlevik-smtp-localhost.key
    if [ ! -f "$certificate" ] || [ ! -f "$key" ]; then
        openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost -addext subjectAltName=DNS:localhost \
            -keyout "$key" -out "$certificate" 2>/dev/null
        update-ca-certificates >/dev/null 2>&1
    fi
    rm -rf "$MAIL_FOLDER" && mkdir -p "$MAIL_FOLDER"
    /usr/bin/python3 stubs/smtp/smtp.py "$certificate" "$key" "$1" "$2" "$MAIL_FOLDER" 2>>.run/smtp.log &
    started+=($!)
    wait_port 587
}
