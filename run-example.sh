#!/usr/bin/env bash
# Runs the example from a clean checkout: see README.
source "$(dirname "$0")/scripts/setup.sh"
fresh_db lanlevik_example
mariadb lanlevik_example < example/sample-data.sql
start_shop 8089
dotnet build -v q -nologo example/Example.csproj
mono example/bin/Debug/net48/Example.exe
