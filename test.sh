#!/usr/bin/env bash
# Builds the solution and runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build WoodConnections.sln -c Release -nologo -v q
out=tests/WoodConnections.Tests/bin/Release
MONO_IOMAP=all mono "$out/runner/xunit.console.exe" "$out/WoodConnections.Tests.dll" -noshadow -noappdomain "$@"
