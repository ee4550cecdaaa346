#!/usr/bin/env bash
# The test command: builds, starts the SQL Server stand-in, runs the xunit tests under Mono; exits with the tests' status.
source "$(dirname "$0")/common.sh"
mono tests/bin/Debug/net48/xunit.console.exe tests/bin/Debug/net48/Tests.dll -noappdomain
