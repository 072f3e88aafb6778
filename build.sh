#!/bin/bash
# Builds the solution (the three parts, the stand-ins and the tests) into bin/.
# With "test" it then runs the tests under Mono inside Xvfb and prints "N passed, N failed".
set -eo pipefail
cd "$(dirname "$0")"
dotnet build DataRecovery.sln -nologo -v q -clp:ErrorsOnly
if [ "$1" = test ]; then
  log=$(mktemp)
  status=0
  xvfb-run -a mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe \
    bin/DataRecovery.Tests.dll -noshadow | tee "$log" || status=$?
  total=$(sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" | tail -1)
  set -- $total
  if [ -n "$1" ]; then echo "$(( $1 - $3 - $4 )) passed, $3 failed, $4 skipped"; else status=1; fi
  exit $status
fi
