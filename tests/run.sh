#!/usr/bin/env bash
# Builds the whole solution and runs every test assembly under Mono in a virtual X display.
# The runner is copied beside each test assembly, so that the program's forms find their
# folder (Application.StartupPath) there.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build ScanBurstPlus.sln -c Release
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48"
status=0
for dll in tests/*/bin/Release/net48/*.Tests.dll; do
	cp "$runner"/* "$(dirname "$dll")/"
	xvfb-run -a -s "-screen 0 1280x1024x24" mono "$(dirname "$dll")/xunit.console.exe" "$dll" -parallel none || status=1
done
exit $status
