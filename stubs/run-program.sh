#!/usr/bin/env bash
# Starts the stand-in web services (stubs/WebServices) on 127.0.0.1, points the program's two URL
# settings in "Magic Screenshot.exe.config" at them, and starts the program (needs DISPLAY, or run
# it under xvfb-run -a). PORT (8731) and STUB_DATA (~/PelleTixStub) can be set.
set -euo pipefail
cd "$(dirname "$0")/.."
port=${PORT:-8731}
bin=MagicScreenshot/bin/Debug/net48
mono stubs/WebServices/bin/Debug/net48/WebServices.exe "$port" "${STUB_DATA:-$HOME/PelleTixStub}" &
stub=$!
trap 'kill $stub' EXIT
sed -i "s#<value>http://[^<]*/ws/#<value>http://127.0.0.1:$port/ws/#" "$bin/Magic Screenshot.exe.config"
mono "$bin/Magic Screenshot.exe"
