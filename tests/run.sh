#!/usr/bin/env bash
# Builds every project (through the test project) and runs the tests under Xvfb and Mono, one test
# class a process (Windows Forms under Mono keeps its windows and timers per process).
# Ends with the plain line "N passed, N failed". Arguments (e.g. -class X) go to the runner.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/SportsDriveRecorder.Tests/SportsDriveRecorder.Tests.csproj -c Release -nologo -v quiet
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
out=tests/SportsDriveRecorder.Tests/bin/Release/net48
if [ $# -gt 0 ]; then
  runs=("$*")
else
  runs=()
  for f in tests/SportsDriveRecorder.Tests/*Tests.cs; do
    runs+=("-class SportsDriveRecorder.Tests.$(basename "$f" .cs)")
  done
fi
passed=0
failed=0
for args in "${runs[@]}"; do
  log=$(mktemp)
  set +e
  # shellcheck disable=SC2086
  MONO_IOMAP=all timeout -k 10 600 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" "$out/SportsDriveRecorder.Tests.dll" -noshadow -noappdomain -parallel none $args 2>&1 | tee "$log"
  rc=${PIPESTATUS[0]}
  set -e
  total=$(grep -oE 'Total: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+' || echo 0)
  fail=$(grep -oE 'Failed: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+' || echo 0)
  errors=$(grep -oE 'Errors: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+' || echo 0)
  skipped=$(grep -oE 'Skipped: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+' || echo 0)
  rm -f "$log"
  if [ "$rc" -ne 0 ] && [ "$fail" -eq 0 ] && [ "$errors" -eq 0 ]; then errors=1; fi
  passed=$((passed + total - fail - skipped))
  failed=$((failed + fail + errors))
done
echo "$passed passed, $failed failed"
if [ "$failed" -ne 0 ] || [ "$passed" -eq 0 ]; then exit 1; fi
