/*
 * Builds a per-assembly index of data model types, giving each an integer index from ordinal
 * full-name order, and a compatibility hash that changes when the synchronized shape of those
 * types changes. The scanning constructor collects types and records external types declared
 * through assembly attributes. It then reuses a hash from a JSON metadata cache file, makes a
 * random one, or computes the hash and writes the cache. ProcessMovedTypes is called separately to
 * map old type names onto current types, which TryGetType falls back to. ValidateTypes reports
 * unsupported generic arguments into a set the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using Elements.Core;
using Elements.Data;
using BindingFlags = System.Reflection.BindingFlags;

namespace FenrefenEngine;

public class AssemblyTypeRegistry
{
    /// <summary>
    /// Declared-only instance members of either visibility, so each type contributes to hashing and
    /// validation only what it declares itself.
    /// </summary>
    const BindingFlags BIND_FLAGS = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    public DataModelAssemblyType AssemblyType { get; private set; }

    public string AssemblyName { get; private set; }

    public Version AssemblyVersion { get; private set; }

    public Assembly Assembly { get; private set; }

    /// <summary>
    /// A registry with no compatibility hash counts as a dependency: the name-only constructor and
    /// the scanTypes=false path leave it null, and only dependency registries accept
    /// RegisterExternalType.
    /// </summary>
    public bool IsDependency => CompatibilityHash == null;

    public string CompatibilityHash { get; private set; }

    public int TypeCount => _types.Count;

    /// <summary>
    /// Counts every scanned type, data model or not, plus externally registered ones, unlike
    /// TypeCount; declaring types pulled in by AddType are not counted here.
    /// </summary>
    public int TotalTypeCount { get; private set; }

    public IReadOnlyList<Type> Types => _types;

    public IEnumerable<Assembly> DependencyAssemblies => _dependencyAssemblies;

    public IEnumerable<AssemblyTypeRegistry> MovedTypeAssemblies => _movedTypeAssemblies;

    private List<Type> _types = new List<Type>();
    private HashSet<Type> _dependencyTypes = new HashSet<Type>();
    private HashSet<Assembly> _dependencyAssemblies = new HashSet<Assembly>();
    /// <summary>
    /// Maps each registered type to its position in _types; AddType keeps the two in step.
    /// </summary>
    private Dictionary<Type, int> _typeToIndex = new Dictionary<Type, int>();
    private Dictionary<string, Type> _typesByFullName = new Dictionary<string, Type>();
    /// <summary>
    /// Keyed by short Name, where several types in different namespaces can share one key.
    /// </summary>
    private DictionaryList<string, Type> _typesByName = new DictionaryList<string, Type>();
    /// <summary>
    /// Old full names declared without an old assembly, consulted only by TryGetType after current
    /// names miss.
    /// </summary>
    private Dictionary<string, Type> _movedTypes = new Dictionary<string, Type>();
    /// <summary>
    /// Registries returned by the global registry for types declared as having moved from another
    /// assembly.
    /// </summary>
    private HashSet<AssemblyTypeRegistry> _movedTypeAssemblies = new HashSet<AssemblyTypeRegistry>();

    public AssemblyTypeRegistry(string assemblyName)
    {
        AssemblyName = assemblyName;
    }

    /// <summary>
    /// The cache is usable only if the format version and assembly version match and the file is
    /// unchanged. An equal write time is trusted without hashing; otherwise the file is hashed and
    /// compared, and the hash is handed back through fileHash so the later cache write does not
    /// hash again.
    /// </summary>
    private static bool IsMetadataValid(AssemblyTypeRegistryMetadata metadata, Assembly assembly, Version version, DateTime lastModification, ref string fileHash)
    {
        if (metadata.SystemCompatibilityVersion != 5)
            return false;
        if (metadata.AssemblyVersion != version.ToString())
            return false;
        if (metadata.FileModificationTime == lastModification)
        {
            fileHash = metadata.FileHash;
            return true;
        }

        EnsureAssemblyHash(assembly, ref fileHash);
        return metadata.FileHash == fileHash;
    }

    private static void EnsureAssemblyHash(Assembly assembly, ref string fileHash)
    {
        // Already computed earlier in this construction, so the file is hashed at most once.
        if (fileHash != null)
            return;
        var hash = FileUtil.ComputeHash(assembly.Location, default(FileUtil.FileHash));
        fileHash = Convert.ToBase64String(hash);
    }

    public AssemblyTypeRegistry(Assembly assembly, DataModelAssemblyType assemblyType, Type[] assemblyTypes = null, bool scanTypes = true, bool fastCompatibilityHash = false, bool debugDump = false)
    {
        Assembly = assembly;
        AssemblyType = assemblyType;
        var name = assembly.GetName();
        AssemblyName = name.Name;
        AssemblyVersion = name.Version;

        // Leaves CompatibilityHash null, so the registry counts as a dependency and holds no
        // types.
        if (!scanTypes)
            return;

        AssemblyTypeRegistryMetadata metadata = null;
        string metadataPath = null;
        // With no cache directory metadataPath stays null; File.Exists then returns false and no
        // cache is read or written.
        if (GlobalTypeRegistry.MetadataCachePath != null)
            metadataPath = Path.Combine(GlobalTypeRegistry.MetadataCachePath, AssemblyName + ".metadata");

        var lastModification = new FileInfo(assembly.Location).LastWriteTimeUtc;
        string fileHash = null;

        if (File.Exists(metadataPath))
        {
            try
            {
                metadata = JsonSerializer.Deserialize<AssemblyTypeRegistryMetadata>(File.ReadAllText(metadataPath));
            }
            catch (Exception ex)
            {
                // A corrupt or unreadable cache only logs; metadata stays null and the hash is
                // recomputed below.
                UniLog.Warning($"Exception when reading metadata for assembly {AssemblyName}:\n{ex}", false);
            }

            if (metadata != null && !IsMetadataValid(metadata, assembly, AssemblyVersion, lastModification, ref fileHash))
                metadata = null;
        }

        if (assemblyTypes == null)
            assemblyTypes = assembly.GetTypes();

        // The ordinal full-name sort fixes the order types are added in, and so each type's index
        // and the order types enter the hash, independent of the order reflection returns them.
        Array.Sort(assemblyTypes, (a, b) => string.CompareOrdinal(a.FullName, b.FullName));

        foreach (var type in assemblyTypes)
        {
            TotalTypeCount++;
            if (DataModelTypeHelper.IsDataModelType(type))
                AddType(type);
        }

        // Types from other assemblies named by assembly attributes are hashed with this assembly
        // and also registered globally; Add returning false skips duplicates.
        foreach (var external in assembly.GetCustomAttributes<ExternalDataModelTypeAttribute>())
        {
            if (_dependencyTypes.Add(external.ExternalType))
            {
                _dependencyAssemblies.Add(external.ExternalType.Assembly);
                GlobalTypeRegistry.RegisterExternalType(external.ExternalType);
            }
        }

        // A valid cache supplies the hash, skipping ComputeCompatibilityHash entirely.
        if (metadata != null)
        {
            CompatibilityHash = metadata.CompatibilityHash;
            return;
        }

        if (fastCompatibilityHash)
        {
            // A random 16-byte value differs on every run, so it won't equal a hash from any other
            // run, and it is not written to the cache.
            CompatibilityHash = Convert.ToBase64String(RandomX.Bytes(16));
            return;
        }

        ComputeCompatibilityHash(debugDump);

        if (metadataPath != null)
        {
            metadata = new AssemblyTypeRegistryMetadata();
            // Reuses the hash from IsMetadataValid when the file was already hashed there.
            EnsureAssemblyHash(assembly, ref fileHash);
            metadata.AssemblyName = AssemblyName;
            metadata.SystemCompatibilityVersion = 5;
            metadata.AssemblyVersion = AssemblyVersion.ToString();
            metadata.FileModificationTime = lastModification;
            metadata.FileHash = fileHash;
            metadata.CompatibilityHash = CompatibilityHash;
            var json = JsonSerializer.Serialize(metadata);
            File.WriteAllText(metadataPath, json);
        }
    }

    /// <summary>
    /// Appends a type from another assembly to this dependency registry at the next free index; the
    /// lock guards concurrent callers and the set check makes a repeat registration a no-op.
    /// </summary>
    internal void RegisterExternalType(Type type)
    {
        if (!IsDependency)
            throw new InvalidOperationException($"Trying to register type: {type} in assembly {AssemblyName}, which isn't marked as dependency assembly!");

        lock (_dependencyTypes)
        {
            if (!_dependencyTypes.Add(type))
                return;
            TotalTypeCount++;
            AddType(type);
        }
    }

    /// <summary>
    /// For a generic type whose old name lacks an arity suffix, copies the suffix from the current
    /// full name: type Ns.Foo`1 with old name Old.Bar gives Old.Bar`1. Non-generic types and old
    /// names already containing a backtick pass through unchanged.
    /// </summary>
    private static string ProcessOldTypename(Type type, string oldTypename)
    {
        if (!type.IsGenericType)
            return oldTypename;
        if (oldTypename.Contains("`"))
            return oldTypename;
        var fullName = type.FullName;
        var index = fullName.LastIndexOf("`");
        return oldTypename + fullName.Substring(index);
    }

    /// <summary>
    /// Reads rename attributes from every registered type, so it needs _types filled by
    /// construction first; TryGetType resolves old names only after this has run.
    /// </summary>
    internal void ProcessMovedTypes()
    {
        foreach (var type in _types)
        {
            foreach (var oldName in type.GetCustomAttributes<OldTypeNameAttribute>(false))
            {
                var oldTypeName = ProcessOldTypename(type, oldName.OldTypename);
                // Renames within the same assembly go into this registry's own map; renames from
                // another assembly are handed to the global registry.
                if (oldName.OldAssembly == null)
                    RegisterMovedType(oldTypeName, type);
                else
                    RegisterMovedType(type, oldTypeName, oldName.OldAssembly);
            }

            foreach (var oldAssembly in type.GetCustomAttributes<OldAssemblyAttribute>(false))
                RegisterMovedType(type, type.FullName, oldAssembly.OldAssembly);

            // A nested type follows renames and moves of its declaring type: the declaring type's
            // full name inside the nested name is replaced by its old name, so Ns.Outer+Inner with
            // Outer once named Ns.OldOuter becomes Ns.OldOuter+Inner.
            if (type.DeclaringType != null)
            {
                foreach (var oldName in type.DeclaringType.GetCustomAttributes<OldTypeNameAttribute>(false))
                {
                    var oldTypeName = type.FullName.Replace(type.DeclaringType.FullName, ProcessOldTypename(type.DeclaringType, oldName.OldTypename));
                    if (oldName.OldAssembly == null)
                        RegisterMovedType(oldTypeName, type);
                    else
                        RegisterMovedType(type, oldTypeName, oldName.OldAssembly);
                }

                foreach (var oldAssembly in type.DeclaringType.GetCustomAttributes<OldAssemblyAttribute>(false))
                    RegisterMovedType(type, type.FullName, oldAssembly.OldAssembly);
            }

            foreach (var oldHash in type.GetCustomAttributes<OldTypeHashAttribute>(false))
                GlobalTypeRegistry.RegisterOldTypeHash(oldHash.Hash, type);

            // Lets the type's full name without its arity suffix resolve to the generic type
            // chosen in the attribute.
            foreach (var genericDefault in type.GetCustomAttributes<OldNonGenericDefaultAttribute>(false))
            {
                var nonGenericName = type.FullName.Substring(0, type.FullName.IndexOf("`"));
                RegisterMovedType(nonGenericName, genericDefault.GenericType);
            }
        }
    }

    private void RegisterMovedType(Type type, string oldTypeName, string oldAssembly)
    {
        var registry = GlobalTypeRegistry.RegisterMovedType(type, oldTypeName, oldAssembly);
        _movedTypeAssemblies.Add(registry);
    }

    /// <summary>
    /// Dictionary.Add throws if two types claim the same old full name.
    /// </summary>
    internal void RegisterMovedType(string oldFullName, Type type)
    {
        _movedTypes.Add(oldFullName, type);
    }

    /// <summary>
    /// Registers a type at the next index; a duplicate full name makes the dictionary Add throw. A
    /// declaring type that is not itself a data model type is registered right after its nested
    /// type, taking the following index, while data model declaring types are left to the scanning
    /// loop.
    /// </summary>
    private void AddType(Type type)
    {
        _typeToIndex.Add(type, _types.Count);
        _typesByFullName.Add(type.FullName, type);
        _typesByName.Add(type.Name, type);
        _types.Add(type);

        if (type.DeclaringType != null && !HasType(type.DeclaringType) && !DataModelTypeHelper.IsDataModelType(type.DeclaringType))
            AddType(type.DeclaringType);
    }

    /// <summary>
    /// Valid indices run from 0 to TypeCount-1 in registration order.
    /// </summary>
    public Type GetType(int index)
    {
        if (index < 0 || index >= _types.Count)
            throw new ArgumentOutOfRangeException(nameof(index), $"Invalid index on assembly {AssemblyName}: {index}, Max: {TypeCount}");
        return _types[index];
    }

    public int GetTypeIndex(Type type)
    {
        if (_typeToIndex.TryGetValue(type, out var index))
            return index;
        throw new ArgumentException("Type " + type.FullName + " is not registered type in assembly " + AssemblyName);
    }

    public bool HasType(Type type) => _typeToIndex.ContainsKey(type);

    public Type GetType(string name)
    {
        var type = TryGetType(name, true);
        if (type == null)
            throw new ArgumentException("Type " + name + " is not registered type in assembly " + AssemblyName);
        return type;
    }

    /// <summary>
    /// Current full names take precedence over old names, so a live type shadows any rename
    /// claiming the same name.
    /// </summary>
    public Type TryGetType(string name, bool checkMovedTypes = true)
    {
        if (_typesByFullName.TryGetValue(name, out var type))
            return type;
        if (checkMovedTypes && _movedTypes.TryGetValue(name, out type))
            return type;
        return null;
    }

    /// <summary>
    /// Matches the short Name only, so callers may get several types.
    /// </summary>
    public IReadOnlyList<Type> TryGetTypesByName(string name) => _typesByName.TryGetList(name);

    /// <summary>
    /// Hashes the assembly name, then every registered type in index order, then the external
    /// dependency types. It may run only once per registry, and debugDump opens
    /// AssemblyName.typeHash in the current directory and passes it to the hasher.
    /// </summary>
    private void ComputeCompatibilityHash(bool debugDump = false)
    {
        if (CompatibilityHash != null)
            throw new InvalidOperationException("Compatibility hash has already been computed");

        FileStream dumpStream = null;
        if (debugDump)
            dumpStream = File.OpenWrite(AssemblyName + ".typeHash");

        using (var hasher = new TypeHasher(dumpStream))
        {
            hasher.Write(AssemblyName);
            foreach (var type in _types)
                HashType(type, hasher);
            foreach (var type in _dependencyTypes)
                HashType(type, hasher);
            CompatibilityHash = hasher.FinalizeHash();
        }
    }

    /// <summary>
    /// Every type contributes its name. Workers add their fields and sync methods, delegates add
    /// their Invoke signature, and other types add nothing more, so renaming any type alone changes
    /// the hash.
    /// </summary>
    private void HashType(Type type, TypeHasher hasher)
    {
        hasher.Write(type.GetNiceFullName("<", ">", "+", true));
        if (typeof(Worker).IsAssignableFrom(type))
        {
            HashWorker(type, hasher);
            return;
        }

        if (typeof(Delegate).IsAssignableFrom(type))
            HashDelegate(type, hasher);
    }

    /// <summary>
    /// Only readonly fields count, by field type in declared order. Methods marked SyncMethod are
    /// sorted ordinally by name and contribute name and signature, so adding, removing or retyping
    /// any of these changes the hash.
    /// </summary>
    private void HashWorker(Type type, TypeHasher hasher)
    {
        foreach (var field in type.GetFields(BIND_FLAGS))
        {
            if (field.IsInitOnly)
                hasher.Write(field.FieldType.GetNiceFullName("<", ">", "+", true));
        }

        var methods = type.GetMethods(BIND_FLAGS);
        Array.Sort(methods, (a, b) => string.CompareOrdinal(a.Name, b.Name));
        foreach (var method in methods)
        {
            if (method.GetCustomAttribute<SyncMethod>() != null)
            {
                hasher.Write(method.Name);
                HashMethodSignature(method, hasher);
            }
        }
    }

    private void HashDelegate(Type type, TypeHasher hasher)
    {
        var invoke = type.GetMethod("Invoke");
        if (invoke == null)
            throw new ArgumentException("Type: " + type.FullName + " is not a delegate derived type!");
        HashMethodSignature(invoke, hasher);
    }

    /// <summary>
    /// Parameter attributes are included, so making a parameter out or optional changes the hash
    /// even when all types stay the same.
    /// </summary>
    private void HashMethodSignature(MethodInfo info, TypeHasher hasher)
    {
        hasher.Write(info.ReturnType.GetNiceFullName("<", ">", "+", true));
        foreach (var parameter in info.GetParameters())
        {
            hasher.Write(parameter.ParameterType.GetNiceFullName("<", ">", "+", true));
            hasher.Write((int)parameter.Attributes);
        }
    }

    /// <summary>
    /// Walks every registered type and its chain of data model base classes, checking the type
    /// arguments of generic bases. Because invalidTypes is shared, each unsupported type is warned
    /// about once, even across registries given the same set. Generic parameters are skipped since
    /// open definitions carry no concrete argument.
    /// </summary>
    public void ValidateTypes(HashSet<Type> invalidTypes, IEngineInitProgress progress = null)
    {
        foreach (var type in _types)
        {
            progress?.SetSubphase("Validating " + type.GetNiceFullName("<", ">", "+", true), true);

            // Stops at the first base that is not a data model type.
            for (var baseType = type.BaseType; baseType != null && DataModelTypeHelper.IsDataModelType(baseType); baseType = baseType.BaseType)
            {
                if (!baseType.IsGenericType)
                    continue;
                foreach (var argument in baseType.GetGenericArguments())
                {
                    if (!argument.IsGenericParameter && !GlobalTypeRegistry.IsSupportedType(argument) && invalidTypes.Add(argument))
                        UniLog.Warning("Unsupported type " + argument.GetNiceName("<", ">", "+") + " used as generic argument on base class of " + type.GetNiceName("<", ">", "+"), false);
                }
            }

            if (typeof(Worker).IsAssignableFrom(type))
                ValidateWorker(type, invalidTypes);
        }
    }

    /// <summary>
    /// Checks only readonly generic fields built from the listed sync wrapper definitions,
    /// validating their first type argument; a readonly Sync&lt;Foo&gt; field with Foo unsupported
    /// adds Foo to the set and logs once.
    /// </summary>
    private void ValidateWorker(Type type, HashSet<Type> invalidTypes)
    {
        foreach (var field in type.GetFields(BIND_FLAGS))
        {
            if (!field.IsInitOnly || !field.FieldType.IsGenericType)
                continue;

            var definition = field.FieldType.GetGenericTypeDefinition();
            if (definition == typeof(Sync<>) || definition == typeof(SyncRef<>) || definition == typeof(SyncDelegate<>) ||
                definition == typeof(SyncFieldList<>) || definition == typeof(SyncRefList<>) || definition == typeof(SyncDelegateList<>) ||
                definition == typeof(SyncArray<>) || definition == typeof(Sync2DArray<>) || definition == typeof(SyncLinear<>) ||
                definition == typeof(SyncCurve<>) || definition == typeof(RawOutput<>))
            {
                var argument = field.FieldType.GenericTypeArguments[0];
                if (!argument.IsGenericParameter && !GlobalTypeRegistry.IsSupportedType(argument) && invalidTypes.Add(argument))
                    UniLog.Warning($"Unsupported {definition.GetNiceName("<", ">", "+")} type {argument}. IsDataModelType: {DataModelTypeHelper.IsDataModelType(argument)}. On:{type.FullName}", false);
            }
        }
    }
}

/// <summary>
/// Per-assembly cache record stored as JSON; the version fields, write time and file hash decide
/// whether CompatibilityHash can be reused.
/// </summary>
public class AssemblyTypeRegistryMetadata
{
    [JsonPropertyName("assemblyName")]
    public string AssemblyName { get; set; }

    [JsonPropertyName("assemblyVersion")]
    public string AssemblyVersion { get; set; }

    [JsonPropertyName("systemCompatibilityVersion")]
    public int SystemCompatibilityVersion { get; set; }

    [JsonPropertyName("fileModificationTime")]
    public DateTime FileModificationTime { get; set; }

    [JsonPropertyName("fileHash")]
    public string FileHash { get; set; }

    [JsonPropertyName("compatibilityHash")]
    public string CompatibilityHash { get; set; }
}
