#!/bin/sh
# Starts the plug-in in the host stand-in. First sets what an installed console would set: its
# MainExePath in HKLM, which Mono keeps in files under MONO_REGISTRY_PATH.
set -e
cd "$(dirname "$0")/../.."
dotnet build 001_RenteNex/example/PluginHostExample.csproj -nologo -v q
out=$PWD/001_RenteNex/example/bin/Debug/net48
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$PWD/.registry}"
settings="$MONO_REGISTRY_PATH/LocalMachine/software/zenbevel/backupandrecoveryconsole/settings"
mkdir -p "$settings"
printf '<values>\n<value name="MainExePath"\ntype="string">%s</value>\n</values>\n' "$out/ZenbevelConsole.exe" > "$settings/values.xml"
xvfb-run -a mono "$out/PluginHostExample.exe"
