#!/usr/bin/env bash
# Builds if needed and starts the program under Mono (inside xvfb-run when there is no display).
set -euo pipefail
cd "$(dirname "$0")"
exe=001_AgilentVeeIde/bin/Debug/net48/AgilentVeeIde.exe
if [ ! -f "$exe" ] || [ -n "$(find 001_AgilentVeeIde 002_AgilentVeeObjectModel 003_AgilentVEEUtils 004_AgilentVee stubs -newer "$exe" -type f -not -path '*/bin/*' -not -path '*/obj/*' 2>/dev/null | head -1)" ]; then
    dotnet build 001_AgilentVeeIde/AgilentVeeIde.csproj -c Debug -nologo -v q >&2
fi
export MONO_IOMAP=all
# The VEE .NET AppDomain (Vee2NetWrapper) is rooted at an empty cache folder; it finds the program's
# assemblies here, where it found them in the GAC.
export MONO_PATH="$PWD/001_AgilentVeeIde/bin/Debug/net48${MONO_PATH:+:$MONO_PATH}"
if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a mono "$exe" "$@"
else
    exec mono "$exe" "$@"
fi
