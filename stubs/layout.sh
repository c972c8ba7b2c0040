#!/usr/bin/env bash
# Lays a run folder out as drive C: for the Revit stand-in (see README): under Mono a Windows path
# such as C:\AG_Tools\0_Settings\MAIN.XML is a plain file name in the current folder, so each
# default settings file is copied there under its literal Windows name (kept if already there).
# It also makes the folder's HOME with a Desktop, and installs the stand-in for the external AG
# programs at the Unix paths Mono runs C:\AG_Tools\... programs from (Windows programs started by
# bare name have theirs in stubs/bin, put on PATH by the start script and the tests).
#   stubs/layout.sh RUN_FOLDER
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
run=$1
mkdir -p "$run/home/Desktop"
cd "$root"
find AG_Tools -type f | while read -r f; do
  win="C:\\${f//\//\\}"
  [ -e "$run/$win" ] || cp "$f" "$run/$win"
  # the same file under its name with doubled backslashes, as one part writes the path
  ln -sfn "$win" "$run/${win//\\/\\\\}"
done
for program in Scale_Calculator/AG_Scale_Calculator.exe StructSTL/AG_Struct_STL_Browser.exe StructSTL_Metric/AG_Struct_STL_Metric_Browser.exe; do
  install -D -m 755 stubs/ag-program.sh "/AG_Tools/$program"
done
