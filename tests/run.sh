#!/usr/bin/env bash
# Builds every project (through the test project) and runs the tests under Xvfb and Mono.
# Ends with the plain line "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/SportsDriveRecorder.Tests/SportsDriveRecorder.Tests.csproj -c Release -nologo -v quiet
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
out=tests/SportsDriveRecorder.Tests/bin/Release/net48
log=$(mktemp)
set +e
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" "$out/SportsDriveRecorder.Tests.dll" -noshadow -noappdomain -parallel none "$@" 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
set -e
total=$(grep -oE 'Total: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+' || echo 0)
failed=$(grep -oE 'Failed: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+' || echo 0)
errors=$(grep -oE 'Errors: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+' || echo 0)
skipped=$(grep -oE 'Skipped: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+' || echo 0)
rm -f "$log"
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
if [ "$rc" -ne 0 ] || [ "$total" -eq 0 ]; then exit 1; fi
