/*
 * Base class for setting components. On awake it finds the sync lists and dictionaries whose field
 * carries a subcategory-list attribute and hooks their add and remove events to abstract handlers.
 * For each one it records, by member name, a converter delegate, a public flag and an optional
 * sorting property. GetSubcategoryItems turns a subcategory name into data feed items in one of
 * two ways: it converts each element of the recorded collection, or, when no collection is
 * recorded under that name, it calls a same-named method marked as a subcategory enumerator.
 * RunActivated and RunDeactivated keep IsSettingActive in step with the activation hooks.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Elements.Core;

namespace FenrefenEngine;

[ExceptionHandling(ExceptionAction.Ignore)]
public abstract class SettingComponent : Component
{
	/// <summary>
	/// Stays null when no tagged collection exists. The element event handlers that read it are
	/// only subscribed after it has been created.
	/// </summary>
	protected Dictionary<string, CollectionData> _collectionData;

	public bool IsSettingActive { get; private set; }

	/// <summary>
	/// When a subclass returns false, the generic subclass skips copying values from the local
	/// settings on attach.
	/// </summary>
	protected virtual bool InheritFromLocal => true;

	/// <summary>
	/// Null when no SettingManager exists among the slot's parents.
	/// </summary>
	public string SettingOwnerId => base.Slot.GetComponentInParents<SettingManager>()?.OwnerId.Value;

	/// <summary>
	/// The base accepts any switch set. When this returns false during collection, the manager
	/// destroys the setting's slot.
	/// </summary>
	internal virtual bool IsValidSetOfSwitches(List<SettingSwitchValue> switches)
	{
		return true;
	}

	public bool IsSubcategoryPublic(string subcategory)
	{
		// A name with no recorded collection counts as not public, and so does every name when no
		// collections exist.
		if (_collectionData == null || !_collectionData.TryGetValue(subcategory, out var collectionData))
		{
			return false;
		}
		return collectionData.isPublic;
	}

	public async IAsyncEnumerable<DataFeedItem> GetSubcategoryItems(string subcategory)
	{
		// A recorded collection takes priority, so a same-named enumerator method is only tried
		// when no collection is recorded under the name.
		if (_collectionData != null && _collectionData.TryGetValue(subcategory, out var d))
		{
			if (GetSyncMember(subcategory) is ISyncList syncList)
			{
				for (int i = 0; i < syncList.Count; i++)
				{
					yield return d.listConverter(syncList.GetElement(i));
				}
				yield break;
			}
			if (GetSyncMember(subcategory) is ISyncDictionary syncDictionary)
			{
				foreach (var kvp in syncDictionary.BoxedEntries)
				{
					yield return d.dictConverter(kvp.Key, kvp.Value);
				}
				yield break;
			}
		}
		else
		{
			// Only public methods are found here. A name that matches none, or a method lacking
			// the enumerator attribute, yields no items.
			MethodInfo method = GetType().GetMethod(subcategory);
			if (!(method == null) && method.GetCustomAttribute<SettingSubcategoryEnumeratorAttribute>() != null)
			{
				// The delegate is bound to this instance, so the enumerator runs as an instance
				// method and can read this component's state.
				if (method.CreateDelegate(typeof(Func<IAsyncEnumerable<DataFeedItem>>), this) is Func<IAsyncEnumerable<DataFeedItem>> func)
				{
					await foreach (DataFeedItem item in func())
					{
						yield return item;
					}
				}
				else
				{
					UniLog.Warning($"Could not create delegate for subcategory enumerator method: {subcategory}, method: {method}");
				}
				yield break;
			}
		}
		yield break;
	}

	internal void RunActivated()
	{
		IsSettingActive = true;
		OnActivated();
	}

	internal void RunDeactivated()
	{
		IsSettingActive = false;
		OnDeactivated();
	}

	protected virtual void OnActivated()
	{
	}

	protected virtual void OnDeactivated()
	{
	}

	/// <summary>
	/// GetMethod on the runtime type returns the most-derived override, so this is true only when
	/// some subclass overrides ResetToDefault.
	/// </summary>
	public bool CanResetToDefault => GetType().GetMethod("ResetToDefault").DeclaringType != typeof(SettingComponent);

	[SyncMethod(typeof(Action), new string[] { })]
	public virtual void ResetToDefault()
	{
	}

	internal abstract void RegisterAsActive();

	internal abstract void CreateOverride(List<SettingSwitchValue> switches);

	protected abstract void ListElementsAdded(ISyncList list, int startIndex, int count);

	protected abstract void ListElementsRemoving(ISyncList list, int startIndex, int count);

	protected abstract void DictElementRemoved(ISyncDictionary dictionary, object key, ISyncMember element);

	protected abstract void DictElementAdded(ISyncDictionary dictionary, object key, ISyncMember element);

	protected override void OnAwake()
	{
		base.OnAwake();
		// Walks every sync member by index. Only lists and dictionaries whose field has a
		// SettingSubcategoryList attribute are recorded; everything else is skipped.
		for (int i = 0; i < base.SyncMemberCount; i++)
		{
			ISyncMember syncMember = GetSyncMember(i);
			ISyncList syncList = syncMember as ISyncList;
			ISyncDictionary syncDictionary = syncMember as ISyncDictionary;
			if (syncList == null && syncDictionary == null)
			{
				continue;
			}
			FieldInfo syncMemberFieldInfo = GetSyncMemberFieldInfo(i);
			SettingSubcategoryListAttribute customAttribute = syncMemberFieldInfo.GetCustomAttribute<SettingSubcategoryListAttribute>();
			if (customAttribute == null)
			{
				continue;
			}
			if (_collectionData == null)
			{
				_collectionData = new Dictionary<string, CollectionData>();
			}
			if (syncList != null)
			{
				syncList.ElementsAdded += ListElementsAdded;
				syncList.ElementsRemoving += ListElementsRemoving;
			}
			if (syncDictionary != null)
			{
				syncDictionary.ElementAdded += DictElementAdded;
				syncDictionary.ElementRemoved += DictElementRemoved;
			}
			// The conversion method is looked up by the name given in the attribute, whether
			// public, non-public, static or instance. The delegate type it is bound to depends on
			// whether the member is a list or a dictionary.
			MethodInfo method = GetType().GetMethod(customAttribute.ItemConversionMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
			// The presence of the worldspace attribute becomes the collection's public flag, which
			// IsSubcategoryPublic reports.
			WorldspaceSettingAttribute worldspaceAttribute = syncMemberFieldInfo.GetCustomAttribute<WorldspaceSettingAttribute>();
			if (syncList != null)
			{
				ListMemberToItemConvertor converter = (ListMemberToItemConvertor)method.CreateDelegate(typeof(ListMemberToItemConvertor), this);
				// Keyed by the member's Name, the same key GetSubcategoryItems and the element
				// handlers use. Dictionary.Add throws on a repeated name.
				_collectionData.Add(syncList.Name, new CollectionData(converter, worldspaceAttribute != null, customAttribute.SortingProperty));
			}
			else
			{
				if (syncDictionary == null)
				{
					throw new InvalidOperationException("This code path should not be reachable");
				}
				DictionaryMemberToItemConvertor dictionaryConverter = (DictionaryMemberToItemConvertor)method.CreateDelegate(typeof(DictionaryMemberToItemConvertor), this);
				_collectionData.Add(syncDictionary.Name, new CollectionData(dictionaryConverter, worldspaceAttribute != null, customAttribute.SortingProperty));
			}
		}
	}

	protected override void OnStart()
	{
		base.OnStart();
		// A setting component found disabled at start is re-enabled, and a log line records it.
		if (!base.Enabled)
		{
			UniLog.Log("WARNING. Setting component " + GetType().GetNiceName() + " is disabled, re-enabling!");
			base.Enabled = true;
		}
	}

	/// <summary>
	/// Exactly one converter is non-null, chosen by which constructor ran: lists use listConverter,
	/// dictionaries use dictConverter.
	/// </summary>
	protected readonly struct CollectionData
	{
		public readonly bool isPublic;

		public readonly ListMemberToItemConvertor listConverter;

		public readonly DictionaryMemberToItemConvertor dictConverter;

		public readonly string sortingProperty;

		public CollectionData(ListMemberToItemConvertor converter, bool isPublic, string sortingProperty = null)
		{
			listConverter = converter;
			dictConverter = null;
			this.sortingProperty = sortingProperty;
			this.isPublic = isPublic;
		}

		public CollectionData(DictionaryMemberToItemConvertor converter, bool isPublic, string sortingProperty = null)
		{
			listConverter = null;
			dictConverter = converter;
			this.sortingProperty = sortingProperty;
			this.isPublic = isPublic;
		}
	}
}
