#!/bin/sh
# Stand-in for the external programs that commands start (Scale Calculator, the structural steel
# browsers, explorer.exe ...): it says which program was started and with what arguments, on its
# output and in ag-programs.log in the current folder.
printf '%s\n' "Program started: $0 $*" | tee -a ag-programs.log
