#!/usr/bin/env bash
# Starts or stops the drive stand-in on a pseudo-terminal pair made by socat.
#   stubs/drive.sh start [model] [version]   (defaults: first model of the product table, 3715)
#   stubs/drive.sh stop
# The program's end is linked at ${VFD_PORT:-/dev/ttyUSB9}; a program opening it with Mono's
# SerialPort must run with LD_PRELOAD=<abs path>/stubs/bin/libptyshim.so.
set -euo pipefail

here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
root="$(dirname "$here")"
bin="$here/bin"
port="${VFD_PORT:-/dev/ttyUSB9}"
drive_pty="$bin/drive-pty"
exe="$bin/DriveStub/DriveStub.exe"
shim="$bin/libptyshim.so"
log="$bin/drive.log"

# Kills the process in a pid file if it is still the one we started (its command line holds
# the given word), waiting a little for it to end.
kill_from() {
    local pidfile="$bin/$1.pid" word="$2" pid
    [ -f "$pidfile" ] || return 0
    pid="$(cat "$pidfile")"
    if [ -n "$pid" ] && tr '\0' ' ' 2>/dev/null < "/proc/$pid/cmdline" | grep -q -- "$word"; then
        kill "$pid" 2>/dev/null || true
        for _ in $(seq 50); do
            kill -0 "$pid" 2>/dev/null || break
            sleep 0.1
        done
        kill -9 "$pid" 2>/dev/null || true
    fi
    rm -f "$pidfile"
}

stop() {
    kill_from stub DriveStub.exe
    kill_from socat socat
    [ -L "$port" ] && rm -f "$port"
    rm -f "$drive_pty"
    return 0
}

# True when the output is missing or older than any of the sources.
stale() {
    local out="$1"; shift
    [ -e "$out" ] || return 0
    for src in "$@"; do
        [ "$src" -nt "$out" ] && return 0
    done
    return 1
}

build() {
    mkdir -p "$bin"
    if stale "$exe" "$here/DriveStub/Program.cs" "$here/DriveStub/DriveStub.csproj"; then
        echo "building the drive stand-in"
        dotnet build "$here/DriveStub/DriveStub.csproj" -c Release -o "$bin/DriveStub" -nologo -v q >"$bin/build.log" 2>&1 \
            || { cat "$bin/build.log"; exit 1; }
        touch "$exe"
    fi
    if stale "$shim" "$here/ptyshim.c"; then
        gcc -shared -fPIC -O2 -Wall -o "$shim" "$here/ptyshim.c" -ldl
    fi
    if stale "$bin/libgdi32shim.so" "$here/gdi32shim.c"; then
        gcc -shared -fPIC -O2 -Wall -o "$bin/libgdi32shim.so" "$here/gdi32shim.c"
    fi
}

start() {
    local model="${1:-}" version="${2:-3715}"
    stop
    build
    if [ -e "$port" ] && [ ! -L "$port" ]; then
        echo "$port exists and is not a link; set VFD_PORT to another path" >&2
        exit 1
    fi
    : >"$log"
    socat -d pty,raw,echo=0,link="$port" pty,raw,echo=0,link="$drive_pty" </dev/null >>"$log" 2>&1 &
    echo $! >"$bin/socat.pid"
    for _ in $(seq 50); do
        [ -L "$port" ] && [ -L "$drive_pty" ] && break
        sleep 0.1
    done
    if ! [ -L "$port" ] || ! [ -L "$drive_pty" ]; then
        echo "socat did not make the pseudo-terminals; see $log" >&2
        stop
        exit 1
    fi

    mono "$exe" "$drive_pty" "$root/src/config/VFDParams.xml" "$root/src/config/ModelInfo.xml" \
        "$model" "$version" </dev/null >>"$log" 2>&1 &
    echo $! >"$bin/stub.pid"
    for _ in $(seq 150); do
        grep -q " ready on " "$log" && break
        kill -0 "$(cat "$bin/stub.pid")" 2>/dev/null || break
        sleep 0.1
    done
    if ! grep -q " ready on " "$log"; then
        echo "the drive stand-in did not come up; see $log" >&2
        cat "$log" >&2
        stop
        exit 1
    fi
    grep " ready on " "$log"
    echo "drive stand-in running: port $port (log $log)"
    echo "callers that open the port with Mono must set LD_PRELOAD=$shim"
}

case "${1:-}" in
    start) shift; start "$@" ;;
    stop) stop; echo "drive stand-in stopped" ;;
    *) echo "usage: $0 start [model] [version] | stop" >&2; exit 2 ;;
esac
