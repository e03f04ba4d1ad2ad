#!/usr/bin/env bash
# Builds every part and runs the tests under Mono; the last line is "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
dotnet build RENSATIX.sln -nologo -v:q -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }
bash scripts/services.sh
bash scripts/create-company.sh "${RENSATIX_BD_TESTS:-rensatix_tests}" >/dev/null || { echo "0 passed, 1 failed"; exit 1; }
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
export STORAGE_EMULATOR_HOST=${STORAGE_EMULATOR_HOST:-http://127.0.0.1:5085}   # Cloud Storage: its stand-in
cd tests/bin/Debug
MONO_IOMAP=all xvfb-run -a mono "$runner" Tests.dll 2>&1 | tee /tmp/rensatix-tests.log
rc=${PIPESTATUS[0]}
t=$(grep -oE "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" /tmp/rensatix-tests.log | tail -1)
total=$(echo "$t" | grep -oE "Total: [0-9]+" | grep -oE "[0-9]+"); errors=$(echo "$t" | grep -oE "Errors: [0-9]+" | grep -oE "[0-9]+")
failed=$(echo "$t" | grep -oE "Failed: [0-9]+" | grep -oE "[0-9]+"); skipped=$(echo "$t" | grep -oE "Skipped: [0-9]+" | grep -oE "[0-9]+")
[ -z "$t" ] && { echo "0 passed, 1 failed"; exit 1; }
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$rc" -eq 0 ] && [ "$((failed + errors))" -eq 0 ]
