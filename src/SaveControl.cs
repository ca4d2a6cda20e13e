/*
 * Collects the per-save tables that a save writes out: a type table, per-type versions and
 * reference strings, plus callbacks around the save. SaveType gives each Type or type name an
 * index by first appearance, and StoreTypeData writes the table in that same order. StoreTypeData
 * must therefore run after every SaveType call whose index is stored. Callbacks added through
 * OnBeforeSaveStart and OnSaved run in StartSaving and FinishSave, which then hand their pooled
 * lists back.
 */
using Elements.Core;
using SkyFrost.Base;
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// System that handles low-level saving operations, including:
/// - Collecting references
/// - Collecting type data
/// - Collecting unresolved references
/// </summary>
public class SaveControl
{
	private UnresolvedReferences unresolved;
	private List<Action> onBeforeSaveStart;
	private List<Action> onSaved;
	public bool SaveNonPersistent;
	public Func<RefID, RefID> ReferenceFilter;
	public ReferenceTranslator ReferenceTranslator { get; private set; }
	public World World { get; private set; }
	public IWorldElement SaveRoot { get; private set; }

	/// <summary>
	/// Maps each engine feature flag name to its version.
	/// </summary>
	public DataTreeDictionary StoreFeatureFlags(Engine engine)
	{
		var dict = new DataTreeDictionary();
		foreach (var featureFlag in engine.FeatureFlags)
		{
			dict.Add(featureFlag.Feature, featureFlag.Version);
		}
		return dict;
	}

	/// <summary>
	/// Position i in typeList matches index i returned by SaveType. Type entries are encoded
	/// through World.Types, and a failed encoding throws; name-only entries are written as given.
	/// </summary>
	public void StoreTypeData(DataTreeList typeList, DataTreeDictionary typeVersionsDict)
	{
		foreach (TypeData typeData in types)
		{
			string value;
			if (typeData.type != null)
			{
				value = World.Types.EncodeType(typeData.type) ?? throw new InvalidOperationException($"Failed to encode type: {typeData.type}");
			}
			else
			{
				value = typeData.typename;
			}
			typeList.Add(new DataTreeValue(value));
		}
		foreach (var item in typeVersions)
		{
			typeVersionsDict.Add(World.Types.EncodeType(item.Key), item.Value);
		}
	}

	/// <summary>
	/// Both kinds of entry share the types list, but Type and name lookups use separate
	/// dictionaries, so one type saved by Type and by name gets two indices.
	/// </summary>
	private Dictionary<Type, int> typeVersions = new Dictionary<Type, int>();
	private List<TypeData> types = new List<TypeData>();
	private Dictionary<Type, int> typeToIndex = new Dictionary<Type, int>();
	private Dictionary<string, int> typenameToIndex = new Dictionary<string, int>();
	public List<IAssetProvider> nonpersistentAssets = new List<IAssetProvider>();

	public SaveControl(World world, IWorldElement saveRoot, ReferenceTranslator refTranslator, UnresolvedReferences unresolved = null)
	{
		World = world;
		SaveRoot = saveRoot;
		ReferenceTranslator = refTranslator;
		this.unresolved = unresolved;
	}

	/// <summary>
	/// The filter runs before the null check, so a filter that maps a reference to RefID.Null
	/// produces a null string value.
	/// </summary>
	public DataTreeValue SaveReference(RefID reference)
	{
		if (ReferenceFilter != null)
		{
			reference = ReferenceFilter(reference);
		}

		if (reference == RefID.Null)
		{
			return new DataTreeValue((string)null);
		}
		return new DataTreeValue(ReferenceToString(reference));
	}

	/// <summary>
	/// Null gives -1. Example: saving type A gives 0, then name "B" gives 1, then A again gives 0.
	/// </summary>
	public DataTreeValue SaveType(Type type)
	{
		if (type == null)
		{
			return new DataTreeValue(-1);
		}
		if (!typeToIndex.TryGetValue(type, out var index))
		{
			index = types.Count;
			types.Add(new TypeData(type, null));
			typeToIndex.Add(type, index);
		}
		return new DataTreeValue(index);
	}

	public DataTreeValue SaveType(string typename)
	{
		if (string.IsNullOrEmpty(typename))
		{
			throw new ArgumentNullException("typename");
		}
		if (!typenameToIndex.TryGetValue(typename, out var index))
		{
			index = types.Count;
			types.Add(new TypeData(null, typename));
			typenameToIndex.Add(typename, index);
		}
		return new DataTreeValue(index);
	}

	/// <summary>
	/// Versions of 0 or less are ignored, and for each type the first registered version is kept.
	/// </summary>
	public void RegisterTypeVersion(Type type, int version)
	{
		if (version > 0 && !typeVersions.ContainsKey(type))
		{
			typeVersions.Add(type, version);
		}
	}

	/// <summary>
	/// A translation from the unresolved references wins; only when it is null is the
	/// ReferenceTranslator's result used.
	/// </summary>
	public string ReferenceToString(RefID reference)
	{
		var str = unresolved?.TranslateReference(reference);
		if (str == null)
		{
			str = ReferenceTranslator.Fetch(reference).ToString();
		}
		return str;
	}

	/// <summary>
	/// The list is borrowed from the pool on first use.
	/// </summary>
	public void OnBeforeSaveStart(Action action)
	{
		if (onBeforeSaveStart == null)
		{
			onBeforeSaveStart = Pool.BorrowList<Action>();
		}
		onBeforeSaveStart.Add(action);
	}

	public void OnSaved(Action action)
	{
		if (onSaved == null)
		{
			onSaved = Pool.BorrowList<Action>();
		}
		onSaved.Add(action);
	}

	/// <summary>
	/// A throwing callback is logged and the remaining callbacks still run.
	/// </summary>
	internal void StartSaving()
	{
		if (onBeforeSaveStart != null)
		{
			foreach (Action callback in onBeforeSaveStart)
			{
				try
				{
					callback();
				}
				catch (Exception ex)
				{
					UniLog.Error($"Exception when running OnBeforeSaveStart Action: {callback}\n{ex}", false);
				}
			}
			Pool.Return(ref onBeforeSaveStart);
		}
	}

	/// <summary>
	/// Exceptions are not caught here, so a throwing callback stops the rest and the list is not
	/// returned to the pool.
	/// </summary>
	internal void FinishSave()
	{
		if (onSaved != null)
		{
			foreach (Action callback in onSaved)
			{
				callback();
			}
			Pool.Return(ref onSaved);
		}
	}
}

/// <summary>
/// SaveType sets exactly one of the two fields, either the Type or the name.
/// </summary>
public readonly struct TypeData
{
	public readonly Type type;
	public readonly string typename;

	public TypeData(Type type, string typename)
	{
		this.type = type;
		this.typename = typename;
	}
}
