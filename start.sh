#!/usr/bin/env bash
# Builds and starts aPLite under Mono: MONO_IOMAP=all for the code's backslash paths, a Mono
# registry holding the PowerPoint version the converter stand-in needs, and a display from
# xvfb-run when none is set. Arguments are handed on (one deck path runs Send To).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build aPLite.csproj -nologo -v q
export MONO_IOMAP=all MONO_REGISTRY_PATH=${MONO_REGISTRY_PATH:-$HOME/.aplite/registry}
bash stubs/PowerPoint/register.sh "$MONO_REGISTRY_PATH"
# The upload site's stand-in (web service and FTP, README "Upload site") runs while the program
# does; the program's config is pointed at the port it got.
site=$HOME/.aplite/uploadsite
trap 'bash stubs/UploadSite/start.sh stop --dir "$site"' EXIT
# It also serves ~/.aplite/updates, where an update list Downloads/aplite/updates/aPLiteUpdates.xml
# and its patch files make Help > Check for Updates find them.
mkdir -p "$HOME/.aplite/updates"
url=$(bash stubs/UploadSite/start.sh --dir "$site" --static "$HOME/.aplite/updates" --user demo@example.com:demo \
  --category 1:Business --category 2:Education --category 3:Entertainment | sed -n 's/^URL=//p')
sed -i "s#http://127\.0\.0\.1:[0-9]*/#${url%astreamws/authorstream.asmx}#g" bin/Debug/aPLite.exe.config
if [ -n "${DISPLAY:-}" ]; then run=(); else run=(xvfb-run -a); fi
"${run[@]}" mono bin/Debug/aPLite.exe "$@"
