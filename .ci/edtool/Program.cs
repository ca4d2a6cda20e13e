/*
 * Loads reference assemblies, parses each source file in parallel with preview language features,
 * and compiles all of them as one library with unsafe code allowed and nullable analysis off. It
 * asks each tree's semantic model for its diagnostics, keeps only errors, writes each in compiler
 * style to the output file, then prints the count.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
// Binds every file of a source folder against the given references and writes every error
// (declaration and method body). usage: edtool REFSFILE SRCDIR|LISTFILE OUT [SKIPFILE: paths under SRCDIR left out]
var refs = File.ReadAllLines(args[0]).Where(l => l.Length > 0 && File.Exists(l)).Select(p => MetadataReference.CreateFromFile(p)).ToList();
var po = new CSharpParseOptions(LanguageVersion.Preview);
// A skip entry may carry a trailing # comment. Each entry is resolved against SRCDIR to a full
// path so it can match the full path of a found file.
var skip = args.Length > 3 ? File.ReadAllLines(args[3]).Select(l => l.Split('#')[0].Trim()).Where(l => l.Length > 0).Select(l => Path.GetFullPath(Path.Combine(args[1], l))).ToHashSet() : new HashSet<string>();
// When the second argument is an existing file, its lines are used as given, without the obj, bin
// or skip filters; otherwise the folder is searched recursively. The obj and bin tests look for
// forward slashes only.
var files = File.Exists(args[1]) ? File.ReadAllLines(args[1]).Where(l => l.Length > 0).ToArray() : Directory.GetFiles(args[1], "*.cs", SearchOption.AllDirectories).Where(f => !f.Contains("/obj/") && !f.Contains("/bin/") && !skip.Contains(Path.GetFullPath(f))).ToArray();
var trees = files.AsParallel().Select(f => CSharpSyntaxTree.ParseText(File.ReadAllText(f), po, f)).ToList();
var co = new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary, allowUnsafe: true, nullableContextOptions: NullableContextOptions.Disable, concurrentBuild: true);
var comp = CSharpCompilation.Create("FenrefenEngine", trees, refs, co);
using var w = new StreamWriter(args[2]);
// The parallel query keeps no order, so errors from different files can come out in any order from
// run to run.
var diags = trees.AsParallel().SelectMany(t => comp.GetSemanticModel(t).GetDiagnostics()).Where(d => d.Severity == DiagnosticSeverity.Error).ToList();
foreach (var d in diags) {
  var l = d.Location.GetLineSpan();
  w.WriteLine($"{l.Path}({l.StartLinePosition.Line + 1},{l.StartLinePosition.Character + 1}): error {d.Id}: {d.GetMessage()}");
}
Console.WriteLine($"{diags.Count} errors");
