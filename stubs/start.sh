#!/bin/sh
# Start script for EMPU on Linux: brings in the stand-ins of this folder (stubs/).
#   stubs/start.sh [file ...]
# - webhost.py answers, as http_proxy, for the vendor's web hosts (update check, compiler database);
#   it runs in the background on a free port and is stopped when EMPU exits.
# - bin/ comes first on PATH (explorer.exe stands in for Windows Explorer's Open Location).
# - libuser32.so and libshell32.so are built beside EMPU.exe by `dotnet build` (native/native.targets).
# Runs mono src/bin/Debug/net48/EMPU.exe with the files as absolute paths, under xvfb-run -a when no
# DISPLAY is set.

stubs=$(cd "$(dirname "$0")" && pwd)
exe=$(dirname "$stubs")/src/bin/Debug/net48/EMPU.exe
if [ ! -f "$exe" ]; then
    echo "start.sh: $exe not found; build it first: dotnet build src/EMPU.csproj" >&2
    exit 1
fi

for arg do
    shift
    case $arg in
        /*) ;;
        *) arg=$PWD/$arg ;;
    esac
    set -- "$@" "$arg"
done

portfile=$(mktemp)
python3 "$stubs/webhost.py" 0 "$stubs/www" > "$portfile" &
webhost=$!
trap 'kill "$webhost" 2>/dev/null; rm -f "$portfile"' EXIT
trap 'exit 130' INT TERM HUP
tries=0
while [ ! -s "$portfile" ] && [ $tries -lt 50 ]; do
    sleep 0.1
    tries=$((tries + 1))
done
if [ ! -s "$portfile" ]; then
    echo "start.sh: webhost.py did not start" >&2
    exit 1
fi

PATH=$stubs/bin:$PATH
http_proxy=http://127.0.0.1:$(head -n 1 "$portfile")
export PATH http_proxy

if [ -n "$DISPLAY" ]; then
    mono "$exe" "$@"
else
    xvfb-run -a mono "$exe" "$@"
fi
