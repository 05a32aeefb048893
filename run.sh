#!/usr/bin/env bash
# Serves stubs/site/ on 127.0.0.1:8765, then
# bash run.sh test   builds everything and runs the tests
# bash run.sh start  starts the host of examples/Host/
set -eu
cd "$(dirname "$0")"
need=""
command -v mono >/dev/null || need="$need mono-complete"
command -v xvfb-run >/dev/null || need="$need xvfb xauth"
command -v python3 >/dev/null || need="$need python3"
if [ -n "$need" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
export MONO_IOMAP=all
screen() { if [ -n "${DISPLAY:-}" ]; then "$@"; else xvfb-run -a "$@"; fi; }
python3 -m http.server 8765 --bind 127.0.0.1 --directory stubs/site >/dev/null 2>&1 &
trap 'kill $!' EXIT
case "${1:-}" in
  test)
    dotnet build tests/Obsalin.Tests.csproj -nologo -v q
    cd tests/bin/Debug/net48
    screen mono "$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3)/tools/net472/xunit.console.exe" Obsalin.Tests.dll -parallel none -noshadow
    ;;
  start)
    dotnet build examples/Host/Host.csproj -nologo -v q
    screen mono examples/Host/bin/Debug/net48/Host.exe
    ;;
  *) echo "usage: bash run.sh test|start" >&2; exit 2 ;;
esac
