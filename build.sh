#!/usr/bin/env bash
# Builds everything: the C# solution and the native stand-ins in stubs/.
# "./build.sh test" then runs every test under Xvfb and ends with "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Qualara.slnx -nologo -v q -clp:ErrorsOnly
gcc -shared -fPIC -o Qualara/bin/Debug/net48/libuser32.so stubs/user32/user32.c
gcc -shared -fPIC -O2 -o stubs/PtyModem/libptymodem.so stubs/PtyModem/ptymodem.c -ldl
[ "${1:-}" = test ] || exit 0
export MONO_IOMAP=all
out=$(mktemp)
xvfb-run -a env LD_PRELOAD="$PWD/stubs/PtyModem/libptymodem.so" mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
    tests/bin/Debug/net48/Qualara.Tests.dll 2>&1 | tee "$out" || true
line=$(grep -Eo 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' "$out" | tail -1)
read -r total errors failed skipped <<<"$(echo "$line" | tr -dc '0-9 ' | tr -s ' ')"
total=${total:-0}; failed=$(( ${failed:-1} + ${errors:-0} ))
echo "$(( total - failed - ${skipped:-0} )) passed, $failed failed"
[ -n "$line" ] && [ "$failed" = 0 ]
