#!/bin/sh
# Stand-in for the external AG programs that commands start (Scale Calculator, the structural
# steel browsers ...): it says which program was started and with what arguments.
echo "Program started: $0 $*"
