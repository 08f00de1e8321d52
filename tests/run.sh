#!/usr/bin/env bash
# Builds the program and the tests, then runs the tests under Mono and Xvfb with a home and a
# registry of their own (the registry holds the PowerPoint version that PowerPoint's installer writes).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj -nologo -v q
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe
scratch=$(mktemp -d)
trap 'rm -rf "$scratch"' EXIT
export HOME=$scratch MONO_IOMAP=all MONO_REGISTRY_PATH=$scratch/registry
bash stubs/PowerPoint/register.sh "$MONO_REGISTRY_PATH"
xvfb-run -a mono "$runner" tests/bin/Debug/Tests.dll -noshadow -parallel none "$@"
