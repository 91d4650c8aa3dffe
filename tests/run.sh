#!/usr/bin/env bash
# Builds the whole solution and runs every test assembly under Mono in a virtual X display.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build ScanBurstPlus.sln -c Release
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
status=0
for dll in tests/*/bin/Release/net48/*.Tests.dll; do
	xvfb-run -a mono "$runner" "$dll" -parallel none || status=1
done
exit $status
