#!/usr/bin/env bash
# Builds the program, starts the drive stand-in and runs the program under Mono (on Xvfb when
# there is no display). Arguments go to the program: the first one is a project file to open.
set -eu
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build src -nologo -v q
dotnet build stubs/SoftUpdate -nologo -v q -o src/bin/Debug/net48
# ZedGraph alone: gdi32 to the drag-zoom stand-in (built by stubs/drive.sh)
printf '<configuration><dllmap dll="gdi32.dll" target="%s"/></configuration>\n' \
  "$PWD/stubs/bin/libgdi32shim.so" >src/bin/Debug/net48/ZedGraph.dll.config
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :98 -screen 0 1280x800x24 >/dev/null 2>&1 &
  xvfb=$!
  export DISPLAY=:98
fi
stubs/drive.sh start
trap 'stubs/drive.sh stop; [ -n "${xvfb:-}" ] && kill $xvfb 2>/dev/null; true' EXIT
LD_PRELOAD="$PWD/stubs/bin/libptyshim.so" mono src/bin/Debug/net48/VariableFrequencyDrive.exe "$@"
