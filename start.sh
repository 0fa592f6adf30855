#!/usr/bin/env bash
# Builds LanroVio and the Logo Tiger stand-in, then starts the plug-in in it: on this display, or under Xvfb where there is none.
set -e
cd "$(dirname "$0")"
dotnet build stubs/LogoHost -nologo -v q >&2
exe=stubs/LogoHost/bin/Debug/net48/LogoHost.exe
if [ -n "${DISPLAY:-}" ]; then
  exec mono "$exe"
else
  exec xvfb-run -a mono "$exe"
fi
