#!/bin/bash
# Starts GoldenTrackAgent under mono-service on the sample configuration in GoldenTrackAgent/sample:
# builds it, sets HKLM\Software\AlvoVex\Golden\Track\Path in Mono's registry, runs it in the background.
# Pause: kill -USR1 $(cat /tmp/GoldenTrackAgent.lock); continue: kill -USR2 ...; stop: kill ...
set -e
cd "$(dirname "$0")"
dotnet build GoldenTrackAgent.csproj -v q -nologo
GT="$PWD/sample"
REG="${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software/alvovex/golden/track"
mkdir -p "$REG" "$GT/Agent"
printf '<values>\n<value name="Path"\ntype="string">%s</value>\n</values>\n' "$GT" > "$REG/values.xml"
export MONO_IOMAP=all LIGHTBASE_DATA="$GT/lightbase"
mono-service -l:/tmp/GoldenTrackAgent.lock -d:"$GT" -m:GoldenTrackAgent "$PWD/bin/Debug/GoldenTrackAgent.exe"
echo "GoldenTrackAgent started; log in $GT/Agent/"
