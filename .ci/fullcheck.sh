#!/usr/bin/env bash
# Binds every .cs file under src/ but those on .ci/keep-out.txt (method bodies too, the NotBuilt and Pending lists ignored) and
# writes every error, so that work on the parts that don't compile yet can be checked.
# usage: .ci/fullcheck.sh [OUT]   (default /tmp/fullcheck-<folder>.log); prints the error count.
set -e
top=$(git rev-parse --show-toplevel)
cd "$top"
out=${1:-/tmp/fullcheck-$(basename "$top").log}
tool=/tmp/fenrefen-edtool
[ $tool/edtool.dll -nt .ci/edtool/Program.cs ] || dotnet build .ci/edtool/edtool.csproj -nologo -v q -o $tool >/dev/null
dotnet msbuild src/FenrefenEngine.csproj -nologo -t:Build -p:TreatWarningsAsErrors=false -getItem:ReferencePathWithRefAssemblies 2>/dev/null \
  | python3 -c "import json,sys; t=sys.stdin.read(); [print(i['FullPath']) for i in json.loads(t[t.index('{'):])['Items']['ReferencePathWithRefAssemblies']]" > "$out.refs"
[ -s "$out.refs" ] || { echo "no references found (did the engine project build?)"; exit 1; }
dotnet $tool/edtool.dll "$out.refs" src "$out.tmp" .ci/keep-out.txt
sort -u "$out.tmp" > "$out"; rm -f "$out.tmp"
echo "errors in: $out"
