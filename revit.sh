#!/usr/bin/env bash
# Starts the AG Tools in the Revit stand-in, the way Revit starts them:
#   ./revit.sh SESSION.xml [Command.FullName ...]
# Builds if needed, lays out the run folder (RUN_DIR, default ./run) as drive C:, copies the
# session there and runs the host in it; the resulting model is written beside that copy.
set -e
root=$(cd "$(dirname "$0")" && pwd)
run=${RUN_DIR:-$root/run}
stamp="$root/out/.built"
if [ ! -f "$stamp" ] || [ -n "$(find "$root" -path "$root/out" -prune -o -path "$root/run" -prune -o -path "$root/.scratch" -prune -o \( -name '*.cs' -o -name '*.csproj' -o -name '*.resx' -o -name '*.addin' -o -name '*.props' -o -name '*.targets' \) -newer "$stamp" -print -quit)" ]; then
  dotnet build "$root/AGTools.slnx" --nologo -v q >&2
  touch "$stamp"
fi
"$root/stubs/layout.sh" "$run"
session=$1; shift
cp "$session" "$run/"
cd "$run"
export HOME="$run/home" XDG_DESKTOP_DIR="$run/home/Desktop" PATH="$root/stubs/bin:$PATH"
if [ -n "$DISPLAY" ]; then
  exec mono "$root/out/RevitHost.exe" "$(basename "$session")" "$@"
fi
exec xvfb-run -a mono "$root/out/RevitHost.exe" --unattended "$(basename "$session")" "$@"
