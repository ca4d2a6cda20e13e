using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

/// <summary>
/// The data model's assemblies and the types they bring in from elsewhere, as engines compare them
/// before they share a world: the system compatibility hash and each assembly's own hash.
/// </summary>
public static class GlobalTypeRegistry
{
	private static readonly object _lock = new object();

	private static readonly Dictionary<string, AssemblyTypeRegistry> _registries = new Dictionary<string, AssemblyTypeRegistry>();

	private static readonly HashSet<Type> _externalTypes = new HashSet<Type>();

	private static readonly Dictionary<long, Type> _oldTypeHashes = new Dictionary<long, Type>();

	private static List<AssemblyTypeRegistry> _dataModelAssemblies;

	private static string _systemCompatibilityHash;

	/// <summary>
	/// Where the assemblies' computed hashes are kept between runs; null keeps none.
	/// </summary>
	public static string MetadataCachePath { get; set; }

	/// <summary>
	/// The data model's own assemblies (the engine's), scanned the first time they're asked for.
	/// </summary>
	public static IReadOnlyList<AssemblyTypeRegistry> DataModelAssemblies
	{
		get
		{
			lock (_lock)
			{
				if (_dataModelAssemblies == null)
				{
					AssemblyTypeRegistry engine = new AssemblyTypeRegistry(typeof(World).Assembly, DataModelAssemblyType.Core);
					_registries[engine.AssemblyName] = engine;
					_dataModelAssemblies = new List<AssemblyTypeRegistry> { engine };
				}
				return _dataModelAssemblies;
			}
		}
	}

	/// <summary>
	/// The hash of every data model assembly's hash: two engines with the same one have the same
	/// data model.
	/// </summary>
	public static string SystemCompatibilityHash
	{
		get
		{
			if (_systemCompatibilityHash == null)
			{
				string all = string.Join(";", DataModelAssemblies.Select((AssemblyTypeRegistry r) => r.AssemblyName + ":" + r.CompatibilityHash));
				_systemCompatibilityHash = Convert.ToBase64String(CryptoHelper.HashData(Encoding.UTF8.GetBytes(all)));
			}
			return _systemCompatibilityHash;
		}
	}

	public static AssemblyTypeRegistry TryGetTypeRegistry(string name)
	{
		_ = DataModelAssemblies;
		lock (_lock)
		{
			_registries.TryGetValue(name, out AssemblyTypeRegistry registry);
			return registry;
		}
	}

	/// <summary>
	/// Whether values of the type can be part of the data model: its own types and those it brings
	/// in from other assemblies.
	/// </summary>
	public static bool IsSupportedType(Type type)
	{
		if (type.IsNullable())
		{
			return IsSupportedType(Nullable.GetUnderlyingType(type));
		}
		lock (_lock)
		{
			if (_externalTypes.Contains(type))
			{
				return true;
			}
		}
		return type.IsDataModelType();
	}

	/// <summary>
	/// A type of another assembly that the data model uses, kept in its assembly's dependency
	/// registry.
	/// </summary>
	internal static void RegisterExternalType(Type type)
	{
		AssemblyTypeRegistry registry;
		lock (_lock)
		{
			_externalTypes.Add(type);
			registry = GetOrAddDependency(type.Assembly.GetName().Name);
		}
		registry.RegisterExternalType(type);
	}

	/// <summary>
	/// A type that was once in another assembly (under the old name) resolves from there as well.
	/// </summary>
	internal static AssemblyTypeRegistry RegisterMovedType(Type type, string oldTypeName, string oldAssembly)
	{
		AssemblyTypeRegistry registry;
		lock (_lock)
		{
			registry = GetOrAddDependency(oldAssembly);
		}
		registry.RegisterMovedType(oldTypeName, type);
		return registry;
	}

	internal static void RegisterOldTypeHash(long hash, Type type)
	{
		lock (_lock)
		{
			_oldTypeHashes[hash] = type;
		}
	}

	private static AssemblyTypeRegistry GetOrAddDependency(string assemblyName)
	{
		if (!_registries.TryGetValue(assemblyName, out AssemblyTypeRegistry registry))
		{
			registry = new AssemblyTypeRegistry(assemblyName);
			_registries.Add(assemblyName, registry);
		}
		return registry;
	}
}
