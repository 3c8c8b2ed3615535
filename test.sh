#!/usr/bin/env bash
# Installs what is missing, builds everything, runs every test assembly under Mono and Xvfb,
# and prints one line "N passed, N failed". Exits non-zero on any failure.
set -euo pipefail
cd "$(dirname "$0")"
if ! { command -v mono && command -v xvfb-run && command -v xauth && ldconfig -p | grep libgdiplus; } >/dev/null; then
  apt-get update -qq >/dev/null
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel libgdiplus xvfb xauth >/dev/null
fi
dotnet build Enterprise.sln -nologo -v q -clp:ErrorsOnly
export MONO_IOMAP=all
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
# Settings, logs, the estimating engine's last database and Mono's registry (HKLM under
# MONO_REGISTRY_PATH, HKCU under the home folder) go to a folder of this run.
export XDG_CONFIG_HOME=$(mktemp -d)
export MONO_REGISTRY_PATH=$XDG_CONFIG_HOME/registry HOME=$XDG_CONFIG_HOME
runner="$packages/xunit.runner.console/2.9.3/tools/net48"
results=$(mktemp -d)
for dll in tests/*/bin/Debug/net48/*.Tests.dll; do
  name=$(basename "$dll" .dll)
  # Without app domains the runner's folder is the tests' base folder: the runner runs beside them.
  cp -n "$runner"/xunit.* "$(dirname "$dll")"
  timeout 900 xvfb-run -a mono "$(dirname "$dll")/xunit.console.exe" "$dll" -nologo -noshadow -appdomains denied -xml "$results/$name.xml" || true
  [ -s "$results/$name.xml" ] || echo "<assemblies><assembly passed=\"0\" failed=\"1\" errors=\"1\"/></assemblies>" > "$results/$name.xml"
done
python3 - "$results" <<'PY'
import glob, sys, xml.etree.ElementTree as ET
passed = failed = 0
for f in glob.glob(sys.argv[1] + "/*.xml"):
    for a in ET.parse(f).getroot().iter("assembly"):
        passed += int(a.get("passed", 0))
        failed += int(a.get("failed", 0)) + int(a.get("errors", 0))
print(f"{passed} passed, {failed} failed")
sys.exit(1 if failed or not passed else 0)
PY
