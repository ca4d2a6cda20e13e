#!/usr/bin/env python3
"""Like ../shared/widen-build, but new files (not of the first commit) with errors go onto a second
list, src/Pending.props, instead of stopping: the largest set of first-commit AND new files that
compiles. Files in stubs/ or other projects with errors still stop it.
usage: .ci/widen-all.py [-v] [--keep-pending] [--stop=N]  (uses src/FenrefenEngine.csproj, src/NotBuilt.props, src/Pending.props)"""
import os, re, subprocess, sys
top = subprocess.run(["git", "rev-parse", "--show-toplevel"], capture_output=True, text=True, check=True).stdout.strip()
os.chdir(top)
first = subprocess.run(["git", "rev-list", "--max-parents=0", "HEAD"], capture_output=True, text=True, check=True).stdout.split()[-1]
first_files = set(os.path.join(top, p) for p in subprocess.run(["git", "ls-tree", "-r", "--name-only", first], capture_output=True, text=True, check=True).stdout.split("\n") if p)
src = os.path.join(top, "src")
ERROR = re.compile(r'^\s*(.+?)\((\d+),(\d+)\): error (CS\d+): (.*?)(?: \[(.+)\])?$')
def write(path, files):
    with open(path, "w") as f:
        f.write("<Project>\n  <ItemGroup>\n")
        for p in sorted(os.path.relpath(x, src) for x in files):
            f.write(f'    <Compile Remove="{p}" />\n')
        f.write("  </ItemGroup>\n</Project>\n")
keep_pending = set()
VERBOSE = '-v' in sys.argv
if len(sys.argv) > 1 and sys.argv[1] == "--keep-pending":
    keep_pending = set(os.path.normpath(os.path.join(src, m)) for m in re.findall(r'Remove="([^"]+)"', open(os.path.join(src, "Pending.props")).read()))
ko = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'keep-out.txt')
keep_out = set(os.path.normpath(os.path.join(src, l.split('#')[0].strip())) for l in open(ko) if l.split('#')[0].strip()) if os.path.exists(ko) else set()
out, pending = set(keep_out), set(keep_pending)
STOP = int(next((a.split('=')[1] for a in sys.argv if a.startswith('--stop=')), 60))
for rnd in range(1, STOP + 1):
    write(os.path.join(src, "NotBuilt.props"), out); write(os.path.join(src, "Pending.props"), pending)
    r = subprocess.run(["dotnet", "build", "src/FenrefenEngine.csproj", "-nologo", "-v", "q", "-clp:NoSummary", "-p:TreatWarningsAsErrors=false"], capture_output=True, text=True)
    f_fail, n_fail, foreign = set(), set(), []
    for line in r.stdout.splitlines():
        m = ERROR.match(line)
        if not m: continue
        p = os.path.normpath(m.group(1))
        if p in first_files: f_fail.add(p)
        elif p.startswith(src + os.sep):
            n_fail.add(p)
            if VERBOSE: print('   ', os.path.relpath(p, src), m.group(2), m.group(4), m.group(5)[:200])
        else: foreign.append(line)
    if foreign:
        print("Stopped: errors in other projects:\n" + "\n".join(sorted(set(foreign))[:40])); sys.exit(1)
    print(f"round {rnd}: {len(f_fail)} first-commit and {len(n_fail)} new files with errors: {' '.join(os.path.relpath(p, src) for p in sorted(n_fail))}", flush=True)
    if not f_fail and not n_fail:
        break
    out |= f_fail; pending |= n_fail
print(f"{len(out)} first-commit files on NotBuilt.props, {len(pending)} new files on Pending.props")
