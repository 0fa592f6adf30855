#!/usr/bin/env bash
# Builds the plug-in, the host stand-in and the tests, then runs the tests under Mono and Xvfb.
# Its last line is "N passed, N failed"; it exits non-zero when a test fails or the build breaks.
set -u
cd "$(dirname "$0")/.."
if ! dotnet build tests/LanroVio.Tests -nologo -v q; then
  echo "0 passed, 1 failed"
  exit 1
fi
out=tests/LanroVio.Tests/bin/Debug/net48
log=$(mktemp)
xvfb-run -a mono "$out/xunit.console.exe" "$out/LanroVio.Tests.dll" -noshadow 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
summary=$(grep -E 'Total: [0-9]+' "$log" | tail -n 1)
rm -f "$log"
num() { printf '%s\n' "$summary" | sed -nE "s/.*$1: ([0-9]+).*/\1/p"; }
total=$(num Total); failed=$(num Failed); errors=$(num Errors); skipped=$(num Skipped)
if [ -z "$total" ]; then
  echo "0 passed, 1 failed"
  exit 1
fi
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$rc" -eq 0 ] && [ "$((failed + errors))" -eq 0 ]
