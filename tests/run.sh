#!/bin/bash
# Builds bin/Program.exe and runs it under Mono on an Xvfb display of its own, each run in a new
# scratch folder standing in for C:\ (Mono reads the code's paths as names inside the current folder).
cd "$(dirname "$0")/.." && dotnet build -o bin >/dev/null || exit 1
root=$PWD tmp=$(mktemp -d) pass=0 fail=0
vbs=$(sed -n 's/.*RutaVbs = @"\(.*\)";/\1/p' src/Program.cs)
dir=$(sed -n 's/.*WorkingDirectory = @"\(.*\)";/\1/p' src/Program.cs | tr '\\' /)
title=$(sed -n 's/^ *"\([^"\\]*\)",$/\1/p' src/Program.cs | head -1)
Xvfb -displayfd 9 -nolisten tcp 9>"$tmp/display" 2>/dev/null & xvfb=$!
upto() { for i in $(seq 60); do "$@" && return; sleep .5; done; return 1; }
upto test -s "$tmp/display"; export DISPLAY=:$(cat "$tmp/display")
# launch NAME FILE PATH: starts the launcher in scratch folder NAME, with the script file if FILE is set
launch() {
  mkdir -p "$tmp/$1/$dir" && cd "$tmp/$1" && { [ "$2" ] && touch "$vbs"; }
  PATH=$3 mono "$root/bin/Program.exe" >out 2>&1 & pid=$!
}
gone() { ! kill -0 $pid 2>/dev/null; }
shown() { xwininfo -root -tree | grep -qF "\"$title\""; }
check() { if "$@"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; kill $pid; wait $pid; } 2>/dev/null

starts_script() {
  launch 1 1 "$root/stubs:$PATH"
  upto gone && upto grep -qxF "wscript: 1 arg: $vbs in $PWD/$dir" out
}
missing_script() { launch 2 '' "$root/stubs:$PATH"; upto shown && ! grep -q wscript out; }
start_fails() { launch 3 1 "$PATH"; upto shown; }

check starts_script
check missing_script
check start_fails
kill $xvfb; rm -rf "$tmp"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
