#!/usr/bin/env bash
# Writes the value PowerPoint's installer would leave, HKLM SOFTWARE\Classes\PowerPoint.Application\CurVer,
# into Mono's file-backed registry at DIR (run the program with MONO_REGISTRY_PATH=DIR). A version
# not ending in 9 makes PowerPointToFlash load Office_10\AG_APPTXXP.dll, the stand-in beside this script.
# Usage: register.sh DIR [VERSION]   (VERSION defaults to PowerPoint.Application.12)
set -euo pipefail
dir="${1:?usage: register.sh REGISTRY_DIR [VERSION]}"
key="$dir/LocalMachine/software/classes/powerpoint.application/curver"
mkdir -p "$key"
printf '<values>\n<value name=""\ntype="string">%s</value>\n</values>' "${2:-PowerPoint.Application.12}" > "$key/values.xml"
