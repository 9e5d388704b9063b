#!/usr/bin/env bash
# Builds both programs, the stand-ins and the tests, then runs every test under mono in a virtual display.
set -uo pipefail
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj -nologo -v q || exit 1
# The runner runs from its own copy in tests/bin/runner: Application.StartupPath is then a folder the tests own.
rm -rf tests/bin/runner && cp -r "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472" tests/bin/runner || exit 1
xvfb-run -a mono tests/bin/runner/xunit.console.exe tests/bin/Tests.dll -noshadow -parallel none -xml tests/bin/results.xml "$@"
rc=$?
python3 - <<'PY'
import xml.etree.ElementTree as E
a = E.parse("tests/bin/results.xml").getroot().find("assembly")
print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed, {a.get('skipped')} skipped")
PY
exit $rc
