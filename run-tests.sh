#!/usr/bin/env bash
# Builds and runs every test from a clean checkout: see README.
source "$(dirname "$0")/scripts/setup.sh"
fresh_db lanlevik_test
start_shop 8089
export SMTP_USER=shop@mail.example SMTP_PASSWORD=smtp-secret
start_smtp "$SMTP_USER" "$SMTP_PASSWORD"
export LANLEVIK_DB="Server=localhost;User ID=lanlevik;Password=lanlevik;Database=lanlevik_test"
dotnet test tests/tests.csproj
