#!/bin/bash
# Builds the program, its stand-ins and tests, and runs the tests under Mono and Xvfb.
set -e
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj -nologo -v q
runner=$(find ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48 -name xunit.console.exe | head -1)
xvfb-run -a mono "$runner" tests/bin/Debug/net48/Tests.dll -parallel none -noappdomain
