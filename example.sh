#!/usr/bin/env bash
# Builds, starts the SQL Server stand-in, runs the example under Mono, then stops the stand-in.
source "$(dirname "$0")/common.sh"
mono example/bin/Debug/net48/Example.exe
