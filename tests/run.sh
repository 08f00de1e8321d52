#!/usr/bin/env bash
# Builds the program and the tests, then runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj -nologo -v q
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe
export MONO_IOMAP=all
xvfb-run -a mono "$runner" tests/bin/Debug/Tests.dll -noshadow -parallel none "$@"
