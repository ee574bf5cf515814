#!/usr/bin/env bash
# Builds everything and runs all tests: starts Xvfb when there is no display and the drive
# stand-in (stubs/drive.sh) for the tests that talk to a drive.
set -eu
cd "$(dirname "$0")"
export MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :97 -screen 0 1280x800x24 >/dev/null 2>&1 &
  xvfb=$!
  export DISPLAY=:97
fi
stubs/drive.sh start
trap 'stubs/drive.sh stop; [ -n "${xvfb:-}" ] && kill $xvfb 2>/dev/null; true' EXIT
LD_PRELOAD="$PWD/stubs/bin/libptyshim.so" dotnet test tests -nologo
