#!/usr/bin/env bash
# Builds everything and runs the tests with the xunit console runner under Mono
# (inside xvfb-run when there is no display).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build AgilentVee.sln -c Debug -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
export MONO_IOMAP=all
# The VEE .NET AppDomain (Vee2NetWrapper) is rooted at an empty cache folder; it finds the program's
# assemblies here, where it found them in the GAC.
export MONO_PATH="$PWD/tests/bin/Debug/net48${MONO_PATH:+:$MONO_PATH}"
cmd=(mono "$runner" tests/bin/Debug/net48/AgilentVee.Tests.dll -noshadow -parallel none "$@")
if [ -z "${DISPLAY:-}" ]; then
    xvfb-run -a "${cmd[@]}"
else
    "${cmd[@]}"
fi
