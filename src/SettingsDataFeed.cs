/*
 * Builds a browsable settings tree by reflecting over setting types and turning their attributed
 * fields and methods into data feed items. Enumerate branches on path depth: an empty path lists
 * categories, one segment lists each setting type in that category as a group followed by its
 * items, and two segments list the items of one subcategory of an active setting component. Item
 * builders are generic, so GenerateItem picks one and invokes it through cached MethodInfo objects
 * with MakeGenericMethod. Update listeners are kept in two dictionaries keyed by handler, so they
 * can be detached individually or all at once in OnDispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Elements.Assets;
using Elements.Core;
using Elements.Quantity;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("Radiant UI/Data Feeds/Feeds")]
public class SettingsDataFeed : Component, IDataFeedComponent, IDataFeed
{
	/// <summary>
	/// Tells how a reflected member is addressed: the setting type it syncs to, an optional
	/// subcategory, getter and key, and a parent chain for members reached through nested
	/// SyncObject fields.
	/// </summary>
	public abstract class SettingMemberIdentity
	{
		public Type settingType;

		public string subcategory;

		public string settingGetter;

		public string settingKey;

		/// <summary>
		/// Set when the member sits inside a nested SyncObject field, so FullName gets that field's
		/// name as a prefix.
		/// </summary>
		public SettingMemberIdentity parent;

		public abstract string MemberName { get; }

		public abstract Type Container { get; }

		/// <summary>
		/// Joins the parent chain with dots, e.g. a member "Volume" under a parent field "Audio"
		/// gives "Audio.Volume".
		/// </summary>
		public string FullName
		{
			get
			{
				if (parent == null)
				{
					return MemberName;
				}
				return parent.FullName + "." + MemberName;
			}
		}

		/// <summary>
		/// Example: settingType Foo, subcategory "Bar", FullName "X" and a container owned by Foo
		/// give "Settings.Foo.Bar.X". A container outside Foo gives "Settings.X", so the key does
		/// not depend on the setting type.
		/// </summary>
		public string LocaleKeyBase
		{
			get
			{
				string key = "Settings.";
				if (IsContainerOwnedBySetting)
				{
					key += settingType.Name;
					if (subcategory != null)
					{
						key = key + "." + subcategory;
					}
					key = key + "." + FullName;
				}
				else
				{
					key += FullName;
				}
				return key;
			}
		}

		/// <summary>
		/// Walks from Container outward through declaring types, so a type nested any depth inside
		/// the setting type counts as owned. The do-while reads Container before any null check, so
		/// Container must be set.
		/// </summary>
		public bool IsContainerOwnedBySetting
		{
			get
			{
				Type type = Container;
				do
				{
					if (type == settingType)
					{
						return true;
					}
					type = type.DeclaringType;
				}
				while (type != null);
				return false;
			}
		}

		/// <summary>
		/// Copies only the addressing, not the field or method. Used to build identities for
		/// sibling fields, such as the enabled or visibility flag, that sync through the same
		/// setting, getter and key.
		/// </summary>
		public void InitBaseFrom(SettingMemberIdentity source)
		{
			settingType = source.settingType;
			subcategory = source.subcategory;
			settingGetter = source.settingGetter;
			settingKey = source.settingKey;
			parent = source.parent;
		}
	}

	public class FieldIdentity : SettingMemberIdentity
	{
		public FieldInfo field;

		public override string MemberName => @field.Name;

		public override Type Container => @field.DeclaringType;
	}

	public class ActionIdentity : SettingMemberIdentity
	{
		public MethodInfo method;

		public override string MemberName => method.Name;

		public override Type Container => method.DeclaringType;
	}

	/// <summary>
	/// Keeps the typed delegate handed to Settings so it can be cast back for unregistering, along
	/// with the type argument and subcategory that OnDispose needs to rebuild the generic call.
	/// </summary>
	public readonly struct SubcategoryWrapper
	{
		public readonly Delegate wrapper;

		public readonly Type type;

		public readonly string subcategory;

		public SubcategoryWrapper(Delegate wrapper, Type type, string subcategory)
		{
			this.wrapper = wrapper;
			this.type = type;
			this.subcategory = subcategory;
		}
	}

	public bool SupportsBackgroundQuerying => true;

	/// <summary>
	/// Userspace never hides subsettings. Any other world hides them unless it runs in UnsafeMode.
	/// </summary>
	public bool HideSubsettings
	{
		get
		{
			if (WorldExtensions.IsUserspace(this.World))
			{
				return false;
			}
			if (!this.World.UnsafeMode)
			{
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Reached through _generateSlider from GenerateItem. The range bounds are converted to T with
	/// ChangeType, and the text format is applied only when it is non-empty.
	/// </summary>
	public static DataFeedSlider<T> GenerateSlider<T>(FieldIdentity identity, SettingPropertyAttribute setting, RangeAttribute range, IReadOnlyList<string> path, IReadOnlyList<string> grouping)
	{
		DataFeedSlider<T> child = new DataFeedSlider<T>();
		InitBase(child, identity, setting, path, grouping);
		child.InitSetup(GenerateFieldSync<T>(identity), ChangeType<T>(range.Min), ChangeType<T>(range.Max));
		if (!string.IsNullOrEmpty(range.TextFormat))
		{
			child.InitFormatting(range.TextFormat);
		}
		return child;
	}

	public static DataFeedEnum<T> GenerateEnumField<T>(FieldIdentity identity, SettingPropertyAttribute setting, IReadOnlyList<string> path, IReadOnlyList<string> grouping) where T : System.Enum
	{
		DataFeedEnum<T> child = new DataFeedEnum<T>();
		InitBase(child, identity, setting, path, grouping);
		child.InitSetupValue(GenerateFieldSync<T>(identity));
		return child;
	}

	public static DataFeedValueField<T> GenerateValueField<T>(FieldIdentity identity, SettingPropertyAttribute setting, IReadOnlyList<string> path, IReadOnlyList<string> grouping)
	{
		DataFeedValueField<T> child = new DataFeedValueField<T>();
		InitBase(child, identity, setting, path, grouping);
		child.InitSetupValue(GenerateFieldSync<T>(identity));
		return child;
	}

	/// <summary>
	/// A field with a QuantityAttribute must also have a RangeAttribute. Otherwise this throws, and
	/// EnumerateSettingProperties logs the member and rethrows.
	/// </summary>
	public static DataFeedQuantityField<Q, T> GenerateQuantityField<Q, T>(FieldIdentity identity, SettingPropertyAttribute setting, QuantityAttribute quantity, RangeAttribute range, IReadOnlyList<string> path, IReadOnlyList<string> grouping) where Q : unmanaged, IQuantity<Q>
	{
		if (range == null)
		{
			throw new ArgumentNullException("range");
		}
		DataFeedQuantityField<Q, T> child = new DataFeedQuantityField<Q, T>();
		InitBase(child, identity, setting, path, grouping);
		child.InitSetup(GenerateFieldSync<T>(identity), ChangeType<T>(range.Min), ChangeType<T>(range.Max));
		child.InitUnitConfiguration(quantity.DefaultConfiguration, quantity.ImperialConfiguration);
		return child;
	}

	private static DataFeedIndicator<T> GenerateIndicator<T>(FieldIdentity identity, SettingIndicatorProperty setting, IReadOnlyList<string> path, IReadOnlyList<string> grouping)
	{
		DataFeedIndicator<T> child = new DataFeedIndicator<T>();
		InitBase(child, identity, setting, path, grouping);
		child.InitSetupValue(GenerateFieldSync<T>(identity), setting.Format);
		return child;
	}

	/// <summary>
	/// Example key: settingType "Foo" and FullName "X" give "Foo.X". With subcategory "Bar" and
	/// settingKey "K" it becomes "Foo.X.Bar.K". Overrides replace the locale-key name and
	/// description, and sorting is set only for a nonzero offset.
	/// </summary>
	private static void InitBase(DataFeedItem item, SettingMemberIdentity identity, SettingPropertyAttribute setting, IReadOnlyList<string> path, IReadOnlyList<string> grouping)
	{
		string itemKey = identity.settingType.Name + "." + identity.FullName;
		if (identity.subcategory != null)
		{
			itemKey = itemKey + "." + identity.subcategory + "." + identity.settingKey;
		}
		LocaleString name = ((setting.NameOverride == null) ? ((LocaleString)LocaleHelper.AsLocaleKey(identity.LocaleKeyBase)) : ((LocaleString)setting.NameOverride));
		LocaleString description = ((setting.DescriptionOverride == null) ? ((LocaleString)LocaleHelper.AsLocaleKey(identity.LocaleKeyBase + ".Description")) : ((LocaleString)setting.DescriptionOverride));
		item.InitBase(itemKey, path, grouping, name, description, setting.Icon);
		if (setting.OrderOffset != 0)
		{
			item.InitSorting(setting.OrderOffset);
		}
		if (!string.IsNullOrEmpty(setting.EnabledFieldName))
		{
			FieldIdentity fieldIdentity = new FieldIdentity();
			fieldIdentity.InitBaseFrom(identity);
			// The enabled field is looked up by name on the member's own container type, not on
			// the setting type.
			fieldIdentity.field = identity.Container.GetField(setting.EnabledFieldName);
			item.InitEnabled(GenerateFieldSync<bool>(fieldIdentity));
		}
		if (!string.IsNullOrEmpty(setting.VisibilityFieldName))
		{
			FieldIdentity visibilityIdentity = new FieldIdentity();
			visibilityIdentity.InitBaseFrom(identity);
			visibilityIdentity.field = identity.Container.GetField(setting.VisibilityFieldName);
			item.InitVisible(GenerateBoolFieldSync(visibilityIdentity, setting.InvertVisibility));
		}
	}

	/// <summary>
	/// When invert is set, the item's field is driven as the negation of a helper ValueField
	/// attached to the nearest parent slot. The helper is what gets synced with the setting, so the
	/// visible field shows the opposite value.
	/// </summary>
	private static Action<IField<bool>> GenerateBoolFieldSync(FieldIdentity identity, bool invert)
	{
		return delegate(IField<bool> f)
		{
			if (invert)
			{
				ValueField<bool> valueField = f.FindNearestParent<Slot>().AttachComponent<ValueField<bool>>();
				f.DriveInverted(valueField.Value);
				// Reassigning f points the sync call at the helper field. A field that is already
				// driven would otherwise be bound to the setting directly.
				f = valueField.Value;
			}
			f.SyncWithSetting(identity.settingType, identity.FullName, identity.settingGetter, identity.settingKey);
		};
	}

	/// <summary>
	/// Returns a callback rather than syncing now; the item calls it with the field it creates.
	/// </summary>
	private static Action<IField<T>> GenerateFieldSync<T>(FieldIdentity identity)
	{
		return delegate(IField<T> f)
		{
			f.SyncWithSetting(identity.settingType, identity.FullName, identity.settingGetter, identity.settingKey);
		};
	}

	/// <summary>
	/// A null or empty existing value returns nested unchanged; "A" and "B" give "A.B".
	/// </summary>
	public static string CombineSubcategory(string existing, string nested)
	{
		if (string.IsNullOrEmpty(existing))
		{
			return nested;
		}
		return existing + "." + nested;
	}

	/// <summary>
	/// Lazily yields items for public fields first, then public methods, of containerType. Members
	/// without a SettingPropertyAttribute, or marked Hidden, are skipped. settingType defaults to
	/// containerType, so a top-level call needs only the type. Any exception from building an item
	/// is logged with the member name and rethrown, which ends the enumeration.
	/// </summary>
	public static IEnumerable<DataFeedItem> EnumerateSettingProperties(Type containerType, IReadOnlyList<string> path, Type settingType = null, string subcategory = null, string settingGetter = null, string settingKey = null, SettingMemberIdentity parent = null)
	{
		// Captures this call's parameters so each new identity inherits the current addressing and
		// parent.
		void ApplySettingInfo(SettingMemberIdentity identity)
		{
			identity.parent = parent;
			identity.settingType = settingType ?? containerType;
			identity.subcategory = subcategory;
			identity.settingGetter = settingGetter;
			identity.settingKey = settingKey;
		}
		// Items are grouped under their declaring container's name, so members of a nested
		// SyncObject are grouped under that nested type's name.
		string[] nextGrouping = new string[1] { containerType.Name };
		FieldInfo[] fields = containerType.GetFields();
		for (int i = 0; i < fields.Length; i++)
		{
			FieldInfo field = fields[i];
			SettingPropertyAttribute fieldSetting = field.GetCustomAttribute<SettingPropertyAttribute>();
			if (fieldSetting == null || fieldSetting.Hidden)
			{
				continue;
			}
			FieldIdentity fieldIdentity = new FieldIdentity();
			ApplySettingInfo(fieldIdentity);
			fieldIdentity.field = field;
			// A SyncObject field is not an item itself. Its members are enumerated recursively
			// with the same addressing and this field as parent, so their FullName gets this
			// field's name as a prefix.
			if (typeof(SyncObject).IsAssignableFrom(field.FieldType))
			{
				using IEnumerator<DataFeedItem> enumerator = EnumerateSettingProperties(field.FieldType, path, fieldIdentity.settingType, fieldIdentity.subcategory, fieldIdentity.settingGetter, fieldIdentity.settingKey, fieldIdentity).GetEnumerator();
				while (enumerator.MoveNext())
				{
					DataFeedItem item = enumerator.Current;
					yield return item;
				}
				continue;
			}
			DataFeedItem result;
			try
			{
				result = GenerateItem(fieldIdentity, fieldSetting, path, nextGrouping);
			}
			catch (Exception)
			{
				UniLog.Error($"Exception generating item from field {fieldIdentity.FullName} on {containerType}");
				throw;
			}
			yield return result;
		}
		MethodInfo[] methods = containerType.GetMethods();
		for (int i = 0; i < methods.Length; i++)
		{
			MethodInfo method = methods[i];
			SettingPropertyAttribute setting = method.GetCustomAttribute<SettingPropertyAttribute>();
			if (setting == null || setting.Hidden)
			{
				continue;
			}
			ActionIdentity identity = new ActionIdentity();
			ApplySettingInfo(identity);
			identity.method = method;
			DataFeedItem methodResult;
			try
			{
				methodResult = GenerateItem(identity, setting, path, nextGrouping);
			}
			catch (Exception)
			{
				UniLog.Error($"Exception generating item from method {identity.FullName} on {containerType}");
				throw;
			}
			// Method items can be null when the method has no SyncMethod attribute; those are
			// dropped.
			if (methodResult != null)
			{
				yield return methodResult;
			}
		}
	}

	/// <summary>
	/// Depth 0 lists categories, depth 1 lists setting types with their items, depth 2 lists one
	/// subcategory, and deeper paths yield nothing.
	/// </summary>
	public async IAsyncEnumerable<DataFeedItem> Enumerate(IReadOnlyList<string> path, IReadOnlyList<string> groupingKeys, string searchPhrase, object viewData)
	{
		if (path.Count == 0)
		{
			List<SettingCategoryInfo> list = Pool.BorrowList<SettingCategoryInfo>();
			Settings.GetCategories(list);
			using List<SettingCategoryInfo>.Enumerator enumerator = list.GetEnumerator();
			while (enumerator.MoveNext())
			{
				SettingCategoryInfo info = enumerator.Current;
				yield return GenerateCategory(info, path);
			}
			Pool.Return(ref list);
			yield break;
		}
		if (path.Count == 1)
		{
			List<Type> typeList = Pool.BorrowList<Type>();
			// A null category segment is looked up as an empty string.
			Settings.GetSettingTypesInCategory(path[0] ?? "", typeList);
			using List<Type>.Enumerator typeEnumerator = typeList.GetEnumerator();
			while (typeEnumerator.MoveNext())
			{
				Type type = typeEnumerator.Current;
				// The resettable variant is used only when an active instance exists and reports
				// CanResetToDefault. With no active setting, the null-conditional falls back to
				// false and a plain group is used.
				DataFeedGroup groupItem = ((!(Settings.TryGetActiveSetting(type)?.CanResetToDefault ?? false)) ? new DataFeedGroup() : new DataFeedResettableGroup());
				groupItem.InitBase(type.Name, path, null, LocaleHelper.AsLocaleKey("Settings." + type.Name));
				if (groupItem is DataFeedResettableGroup dataFeedResettableGroup)
				{
					dataFeedResettableGroup.InitResetAction(delegate(SyncDelegate<Action> field)
					{
						// The reset button proxies to the setting type's "ResetToDefault" method.
						field.ProxySettingAction(type, "ResetToDefault");
					});
				}
				yield return groupItem;
				// The group comes before its items. Top-level items carry grouping type.Name,
				// which matches the group's key.
				foreach (DataFeedItem setting in EnumerateSettingProperties(type, path))
				{
					yield return setting;
				}
			}
			Pool.Return(ref typeList);
			yield break;
		}
		if (path.Count != 2)
		{
			yield break;
		}
		if (!GetSubsetting(path, out var settingType, out var subsetting))
		{
			yield break;
		}
		SettingComponent settingComponent = Settings.TryGetActiveSetting(settingType);
		// While subsettings are hidden, only subcategories the component marks public are listed.
		// A missing active component yields nothing.
		if (settingComponent == null || (HideSubsettings && !settingComponent.IsSubcategoryPublic(subsetting)))
		{
			yield break;
		}
		await using IAsyncEnumerator<DataFeedItem> itemEnumerator = settingComponent.GetSubcategoryItems(subsetting).GetAsyncEnumerator();
		while (await itemEnumerator.MoveNextAsync())
		{
			DataFeedItem item = itemEnumerator.Current;
			yield return item;
		}
	}

	/// <summary>
	/// The second segment must hold exactly one dot, "Type.Subcategory", which matches the override
	/// subpath GenerateItem sets on subcategory categories. E.g. "Foo.Bar" finds a type named Foo
	/// in category path[0] and returns "Bar"; "Foo.Bar.Baz" or an unknown type name returns false.
	/// </summary>
	private static bool GetSubsetting(IReadOnlyList<string> path, out Type type, out string subsetting)
	{
		type = null;
		subsetting = null;
		if (path.Count < 2)
		{
			return false;
		}
		string[] array = path[1].Split('.');
		if (array.Length != 2)
		{
			return false;
		}
		List<Type> list = Pool.BorrowList<Type>();
		Settings.GetSettingTypesInCategory(path[0] ?? "", list);
		type = list.FirstOrDefault((Type t) => t.Name == array[0]);
		Pool.Return(ref list);
		if (type == null)
		{
			return false;
		}
		subsetting = array[1];
		return true;
	}

	/// <summary>
	/// Both listener maps are set to null in OnDispose; the null checks in the listen and
	/// unregister paths rely on that.
	/// </summary>
	private Dictionary<DataFeedUpdateHandler, Action<SettingCategoryInfo>> _categoryListeners = new Dictionary<DataFeedUpdateHandler, Action<SettingCategoryInfo>>();

	private Dictionary<DataFeedUpdateHandler, SubcategoryWrapper> _subcategoryListeners = new Dictionary<DataFeedUpdateHandler, SubcategoryWrapper>();

	/// <summary>
	/// Views with a search phrase get no live updates. Depth 0 follows new categories and depth 2
	/// follows subcategory changes. Other depths register nothing, and depth 2 registers nothing
	/// while subsettings are hidden.
	/// </summary>
	public void ListenToUpdates(IReadOnlyList<string> path, IReadOnlyList<string> groupingKeys, string searchPhrase, DataFeedUpdateHandler handler, object viewData)
	{
		if (!string.IsNullOrEmpty(searchPhrase))
		{
			return;
		}
		switch (path?.Count ?? 0)
		{
		case 0:
		{
			if (_categoryListeners == null)
			{
				break;
			}
			// The null check is repeated after taking the lock because OnDispose clears the field
			// while holding the same lock.
			lock (_categoryListeners)
			{
				if (_categoryListeners != null)
				{
					void Handler(SettingCategoryInfo category)
					{
						// Categories added later are built with a null path.
						DataFeedCategory item = GenerateCategory(category, null);
						handler(item, DataFeedItemChange.Added);
					}
					// The local function is stored so UnregisterListener can detach the exact
					// delegate that was subscribed.
					_categoryListeners[handler] = Handler;
					Settings.SettingCategoryAdded += Handler;
				}
			}
			break;
		}
		case 2:
		{
			if (HideSubsettings || _subcategoryListeners == null || !GetSubsetting(path, out var type, out var subsetting))
			{
				break;
			}
			// The setting type is only known at runtime, so the generic registration is built and
			// invoked through reflection.
			GetType().GetMethod("RegisterSubcategoryListener", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).MakeGenericMethod(type).Invoke(this, new object[2] { subsetting, handler });
			break;
		}
		}
	}

	private void RegisterSubcategoryListener<T>(string subcategory, DataFeedUpdateHandler handler) where T : SettingComponent
	{
		// Adapts the typed callback to the feed handler; the component and subcategory arguments
		// are ignored.
		SettingSubcategoryUpdateHandler<T> settingSubcategoryUpdateHandler = delegate(T _, string _, DataFeedItem item, DataFeedItemChange change)
		{
			handler(item, change);
		};
		lock (_subcategoryListeners)
		{
			_subcategoryListeners[handler] = new SubcategoryWrapper(settingSubcategoryUpdateHandler, typeof(T), subcategory);
			Settings.RegisterSubcategoryChanges(settingSubcategoryUpdateHandler, subcategory);
		}
	}

	private void UnregisterSubcategoryListener<T>(string subcategory, DataFeedUpdateHandler handler) where T : SettingComponent
	{
		lock (_subcategoryListeners)
		{
			if (_subcategoryListeners.TryGetValue(handler, out var listener))
			{
				// The stored delegate is cast back to the handler type for T, so T must be the
				// type it was registered with. Resolving the same path gives the same type.
				Settings.UnregisterSubcategoryChanges((SettingSubcategoryUpdateHandler<T>)listener.wrapper, subcategory);
				_subcategoryListeners.Remove(handler);
			}
		}
	}

	/// <summary>
	/// Mirrors ListenToUpdates. A search phrase or an unhandled depth does nothing, and a handler
	/// never registered is ignored.
	/// </summary>
	public void UnregisterListener(IReadOnlyList<string> path, IReadOnlyList<string> groupingKeys, string searchPhrase, DataFeedUpdateHandler handler)
	{
		if (!string.IsNullOrEmpty(searchPhrase))
		{
			return;
		}
		switch (path?.Count ?? 0)
		{
		case 0:
		{
			if (_categoryListeners == null)
			{
				break;
			}
			lock (_categoryListeners)
			{
				if (_categoryListeners != null && _categoryListeners.TryGetValue(handler, out var listener))
				{
					Settings.SettingCategoryAdded -= listener;
					_categoryListeners.Remove(handler);
				}
				break;
			}
		}
		case 2:
		{
			if (!HideSubsettings && _subcategoryListeners != null && GetSubsetting(path, out var type, out var subsetting))
			{
				GetType().GetMethod("UnregisterSubcategoryListener", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).MakeGenericMethod(type).Invoke(this, new object[2] { subsetting, handler });
			}
			break;
		}
		}
	}

	/// <summary>
	/// Detaches every listener from Settings, then nulls both maps.
	/// </summary>
	protected override void OnDispose()
	{
		base.OnDispose();
		lock (_categoryListeners)
		{
			foreach (KeyValuePair<DataFeedUpdateHandler, Action<SettingCategoryInfo>> categoryListener in _categoryListeners)
			{
				Settings.SettingCategoryAdded -= categoryListener.Value;
			}
			_categoryListeners.Clear();
			_categoryListeners = null;
		}
		lock (_subcategoryListeners)
		{
			// Iterates over a copy because UnregisterSubcategoryListener removes entries from the
			// dictionary. Its nested lock on the same object is re-entrant for this thread.
			foreach (KeyValuePair<DataFeedUpdateHandler, SubcategoryWrapper> subcategoryListener in _subcategoryListeners.ToList())
			{
				GetType().GetMethod("UnregisterSubcategoryListener", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).MakeGenericMethod(subcategoryListener.Value.type).Invoke(this, new object[2] { subcategoryListener.Value.subcategory, subcategoryListener.Key });
			}
			_subcategoryListeners.Clear();
			_subcategoryListeners = null;
		}
	}

	/// <summary>
	/// This feed keeps no per-view data.
	/// </summary>
	public object RegisterViewData()
	{
		return null;
	}

	public void UnregisterViewData(object data)
	{
	}

	/// <summary>
	/// Example: a depth 2 segment "Foo.Bar" gives the key "Settings.Foo.Bar.Breadcrumb". Any depth
	/// other than 1 or 2 gives the literal "INVALID".
	/// </summary>
	[SyncMethod(typeof(PathSegmentConverter), new string[] { })]
	public LocaleString PathSegmentName(string pathSegment, int depth)
	{
        return depth switch
        {
            1 => LocaleHelper.AsLocaleKey("Settings.Category." + pathSegment),
            2 => LocaleHelper.AsLocaleKey("Settings." + pathSegment + ".Breadcrumb"),
            _ => "INVALID",
        };
    }

	private DataFeedCategory GenerateCategory(SettingCategoryInfo info, IReadOnlyList<string> path)
	{
		DataFeedCategory dataFeedCategory = new DataFeedCategory();
		((DataFeedItem)dataFeedCategory).InitBase(info.Key, path, null, LocaleHelper.AsLocaleKey("Settings.Category." + info.Key), info.Icon);
		if (info.OrderOffset != 0)
		{
			dataFeedCategory.InitSorting(info.OrderOffset);
		}
		return dataFeedCategory;
	}

	/// <summary>
	/// A subcategory-list field becomes a category whose subpath "SettingType.FieldName" is
	/// resolved at depth 2 by GetSubsetting. Any other field uses the first IField&lt;T&gt;
	/// interface of its type, checked in this order: indicator, bool toggle, enum, quantity,
	/// slider, plain value field. A field with no such interface becomes a red label naming the
	/// field and its type.
	/// </summary>
	private static DataFeedItem GenerateItem(FieldIdentity identity, SettingPropertyAttribute setting, IReadOnlyList<string> path, IReadOnlyList<string> grouping)
	{
		Type fieldType = identity.field.FieldType;
		if (setting is SettingSubcategoryListAttribute settingSubcategoryListAttribute)
		{
			DataFeedCategory dataFeedCategory = new DataFeedCategory();
			InitBase(dataFeedCategory, identity, setting, path, grouping);
			dataFeedCategory.SetOverrideSubpath(identity.settingType.Name + "." + identity.field.Name);
			if (settingSubcategoryListAttribute.EnabledProperty != null)
			{
				FieldIdentity fieldIdentity = new FieldIdentity();
				fieldIdentity.InitBaseFrom(identity);
				// Unlike InitBase, the enabled property here is looked up on the setting type, not
				// on the member's container.
				fieldIdentity.field = identity.settingType.GetField(settingSubcategoryListAttribute.EnabledProperty);
				dataFeedCategory.InitEnabled(GenerateFieldSync<bool>(fieldIdentity));
			}
			return dataFeedCategory;
		}
		foreach (Type interfaceType in fieldType.EnumerateInterfacesRecursively())
		{
			if (!interfaceType.IsGenericType || interfaceType.GetGenericTypeDefinition() != typeof(IField<>))
			{
				continue;
			}
			Type type = interfaceType.GetGenericArguments()[0];
			if (setting is SettingIndicatorProperty indicatorSetting)
			{
				// T is only known from the interface at runtime, so each generic builder is called
				// through its cached MethodInfo.
				return (DataFeedItem)_generateIndicator.MakeGenericMethod(type).Invoke(null, new object[4] { identity, indicatorSetting, path, grouping });
			}
			if (type == typeof(bool))
			{
				DataFeedToggle dataFeedToggle = new DataFeedToggle();
				InitBase(dataFeedToggle, identity, setting, path, grouping);
				dataFeedToggle.InitSetupValue(GenerateFieldSync<bool>(identity));
				return dataFeedToggle;
			}
			if (type.IsEnum)
			{
				return (DataFeedItem)_generateEnumField.MakeGenericMethod(type).Invoke(null, new object[4] { identity, setting, path, grouping });
			}
			RangeAttribute range = identity.field.GetCustomAttribute<RangeAttribute>();
			QuantityAttribute quantity = identity.field.GetCustomAttribute<QuantityAttribute>();
			if (quantity != null)
			{
				// A quantity takes precedence over a plain range. Q comes from the attribute and T
				// from the field's IField<T>.
				return (DataFeedItem)_generateQuantityField.MakeGenericMethod(quantity.QuantityType, type).Invoke(null, new object[6] { identity, setting, quantity, range, path, grouping });
			}
			if (range != null)
			{
				return (DataFeedItem)_generateSlider.MakeGenericMethod(type).Invoke(null, new object[5] { identity, setting, range, path, grouping });
			}
			return (DataFeedItem)_generateValueField.MakeGenericMethod(type).Invoke(null, new object[4] { identity, setting, path, grouping });
		}
		return new DataFeedLabel(identity.field.Name, path, grouping, $"<color=red>{identity.field.Name} ({identity.field.FieldType.GetNiceName()})</color>");
	}

	/// <summary>
	/// A subcategory-enumerator method becomes a category with subpath "SettingType.MethodName".
	/// Other methods become action buttons only when they carry SyncMethod, and return null
	/// otherwise.
	/// </summary>
	private static DataFeedItem GenerateItem(ActionIdentity identity, SettingPropertyAttribute setting, IReadOnlyList<string> path, IReadOnlyList<string> grouping)
	{
		if (setting is SettingSubcategoryEnumeratorAttribute)
		{
			DataFeedCategory dataFeedCategory = new DataFeedCategory();
			InitBase(dataFeedCategory, identity, setting, path, grouping);
			dataFeedCategory.SetOverrideSubpath(identity.settingType.Name + "." + identity.method.Name);
			return dataFeedCategory;
		}
		if (identity.method.GetCustomAttribute<SyncMethod>() == null)
		{
			return null;
		}
		DataFeedAction dataFeedAction = new DataFeedAction();
		InitBase(dataFeedAction, identity, setting, path, grouping);
		dataFeedAction.InitAction(delegate(SyncDelegate<Action> field)
		{
			// The action is proxied by method name with the member's addressing, so it runs on the
			// matching setting instance.
			field.ProxySettingAction(identity.settingType, identity.method.Name, identity.settingGetter, identity.settingKey);
		});
		return dataFeedAction;
	}

	/// <summary>
	/// Open generic builders resolved once by name, then closed per item type in GenerateItem.
	/// </summary>
	private static System.Reflection.MethodInfo _generateValueField, _generateEnumField, _generateSlider, _generateQuantityField, _generateIndicator;

	/// <summary>
	/// Looks up public and non-public static methods, since GenerateIndicator is private while the
	/// other builders are public.
	/// </summary>
	static SettingsDataFeed()
	{
        Type type = typeof(SettingsDataFeed);
		System.Reflection.BindingFlags bindingAttr = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;

		_generateValueField = type.GetMethod("GenerateValueField", bindingAttr);
		_generateEnumField = type.GetMethod("GenerateEnumField", bindingAttr);
		_generateSlider = type.GetMethod("GenerateSlider", bindingAttr);
		_generateQuantityField = type.GetMethod("GenerateQuantityField", bindingAttr);
		_generateIndicator = type.GetMethod("GenerateIndicator", bindingAttr);
	}

	/// <summary>
	/// Nullable targets are unwrapped because Convert.ChangeType cannot produce Nullable&lt;T&gt;.
	/// E.g. for T float? a Min of 0.0 is converted to a float and unboxed as float?.
	/// </summary>
	private static T ChangeType<T>(object value)
	{
		Type type = typeof(T);
		if (ReflectionExtensions.IsNullable(type))
		{
			type = Nullable.GetUnderlyingType(type);
		}
		return (T)Convert.ChangeType(value, type);
	}
}
