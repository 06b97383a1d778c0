#!/usr/bin/env bash
# Installs what the build, the tests and the program need on a Debian machine (the .NET SDK is
# expected), then starts the stand-in database with its sample data.
set -e
cd "$(dirname "$0")"
missing=""
for package in mono-complete libgdiplus xvfb postgresql; do
    dpkg -s $package >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
bash stubs/database.sh
