#!/usr/bin/env bash
# Builds and starts aPLite under Mono: MONO_IOMAP=all for the code's backslash paths, a Mono
# registry holding the PowerPoint version the converter stand-in needs, and a display from
# xvfb-run when none is set. Arguments are handed on (one deck path runs Send To).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build aPLite.csproj -nologo -v q
export MONO_IOMAP=all MONO_REGISTRY_PATH=${MONO_REGISTRY_PATH:-$HOME/.aplite/registry}
bash stubs/PowerPoint/register.sh "$MONO_REGISTRY_PATH"
if [ -n "${DISPLAY:-}" ]; then run=(); else run=(xvfb-run -a); fi
"${run[@]}" mono bin/Debug/aPLite.exe "$@"
