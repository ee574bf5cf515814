#!/usr/bin/env bash
# Builds everything and runs all tests: starts Xvfb when there is no display and the drive
# stand-in (stubs/drive.sh) for the tests that talk to a drive.
set -eu
cd "$(dirname "$0")"
export MONO_IOMAP=all
# ZedGraph alone: gdi32 to the drag-zoom stand-in (built by stubs/drive.sh)
mkdir -p tests/bin/Debug/net48
printf '<configuration><dllmap dll="gdi32.dll" target="%s"/></configuration>\n' \
  "$PWD/stubs/bin/libgdi32shim.so" >tests/bin/Debug/net48/ZedGraph.dll.config
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :97 -screen 0 1280x800x24 >/dev/null 2>&1 &
  xvfb=$!
  export DISPLAY=:97
fi
stubs/drive.sh start
trap 'stubs/drive.sh stop; [ -n "${xvfb:-}" ] && kill $xvfb 2>/dev/null; true' EXIT
LD_PRELOAD="$PWD/stubs/bin/libptyshim.so" dotnet test tests -nologo
