#!/usr/bin/env bash
# Builds BigBoy, serves the racing web site's stand-in of stubs/site on 127.0.0.1:8631 (the address
# of the WebSiteUrl setting) and starts the program under Mono from its build folder, which holds
# Data/, in Australian English unless LANG says otherwise, and under Xvfb where there is no
# display. The stand-in stops when the program ends.
set -euo pipefail
cd "$(dirname "$0")"
export LANG="${LANG:-en_AU.UTF-8}"
dotnet build src/BigBoy.csproj -nologo -v quiet
python3 -m http.server 8631 --bind 127.0.0.1 --directory stubs/site >/dev/null 2>&1 &
site=$!
trap 'kill $site' EXIT
cd src/bin/Debug/net48
if [ -n "${DISPLAY:-}" ]; then
  mono BigBoy.exe
else
  xvfb-run -a mono BigBoy.exe
fi
