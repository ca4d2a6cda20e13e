using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The engine's settings: which setting types exist and in which category, which component of
/// each type is active (the setting managers register them), and who listens to them. Setting
/// types marked [AutoRegisterSetting] are known from the start; any other type becomes known the
/// first time it is asked for, which makes the active manager create it. Listeners may be called
/// from the thread of the userspace world.
/// </summary>
public static class Settings
{
	private static readonly object _lock = new object();

	private static readonly List<Type> _types = new List<Type>();

	private static readonly Dictionary<string, SettingCategoryInfo> _categories = new Dictionary<string, SettingCategoryInfo>();

	private static readonly Dictionary<Type, SettingComponent> _active = new Dictionary<Type, SettingComponent>();

	private static readonly Dictionary<Type, List<Delegate>> _valueHandlers = new Dictionary<Type, List<Delegate>>();

	private static readonly Dictionary<Type, List<Delegate>> _componentHandlers = new Dictionary<Type, List<Delegate>>();

	private static readonly Dictionary<(Type, string), List<Delegate>> _subcategoryHandlers = new Dictionary<(Type, string), List<Delegate>>();

	private static readonly Dictionary<Type, List<Action<SettingComponent>>> _waiting = new Dictionary<Type, List<Action<SettingComponent>>>();

	/// <summary>
	/// Raised when a setting type becomes known; the setting managers create a component for it.
	/// </summary>
	public static event Action<Type> SettingTypeAdded;

	public static event Action<SettingCategoryInfo> SettingCategoryAdded;

	/// <summary>
	/// Raised on every change of any setting component, active or not (the managers save on it).
	/// </summary>
	internal static event Action<SettingComponent> AnySettingChanged;

	static Settings()
	{
		foreach (Type type in typeof(Settings).Assembly.GetTypes())
		{
			if (!type.IsAbstract && typeof(SettingComponent).IsAssignableFrom(type) && type.GetCustomAttribute<AutoRegisterSetting>() != null)
			{
				RegisterSettingType(type);
			}
		}
	}

	/// <summary>
	/// Makes the type known, with its category (from [SettingCategory], described by the property
	/// of that name in SettingCategoryDefinitions). Returns false when it already was.
	/// </summary>
	private static bool RegisterSettingType(Type type)
	{
		SettingCategoryInfo newCategory = null;
		lock (_lock)
		{
			if (_types.Contains(type))
			{
				return false;
			}
			_types.Add(type);
			string category = type.GetCustomAttribute<SettingCategoryAttribute>()?.Name;
			if (category != null && !_categories.ContainsKey(category))
			{
				newCategory = typeof(SettingCategoryDefinitions).GetProperty(category, BindingFlags.Static | BindingFlags.Public)?.GetValue(null) as SettingCategoryInfo ?? new SettingCategoryInfo(null, _categories.Count);
				newCategory.InitKey(category);
				_categories.Add(category, newCategory);
			}
		}
		if (newCategory != null)
		{
			SettingCategoryAdded?.Invoke(newCategory);
		}
		SettingTypeAdded?.Invoke(type);
		return true;
	}

	private static void EnsureRegistered<S>() where S : SettingComponent
	{
		RegisterSettingType(typeof(S));
	}

	public static void GetSettingTypes(List<Type> list)
	{
		lock (_lock)
		{
			list.AddRange(_types);
		}
	}

	/// <summary>
	/// The categories that hold at least one known setting type, in their sort order.
	/// </summary>
	public static void GetCategories(List<SettingCategoryInfo> list)
	{
		lock (_lock)
		{
			list.AddRange(_categories.Values.OrderBy((SettingCategoryInfo c) => c.OrderOffset));
		}
	}

	/// <summary>
	/// The known setting types of the category, by name.
	/// </summary>
	public static void GetSettingTypesInCategory(string category, List<Type> list)
	{
		lock (_lock)
		{
			list.AddRange(from t in _types
				where t.GetCustomAttribute<SettingCategoryAttribute>()?.Name == category
				orderby t.Name
				select t);
		}
	}

	/// <summary>
	/// The active component of the type, or null while there is none (or it was removed).
	/// </summary>
	public static SettingComponent TryGetActiveSetting(Type settingType)
	{
		lock (_lock)
		{
			if (_active.TryGetValue(settingType, out SettingComponent setting) && !setting.IsRemoved)
			{
				return setting;
			}
			return null;
		}
	}

	/// <summary>
	/// The active setting of type S, or null while no manager has made one active yet. Asking
	/// makes the type known, so a manager creates it.
	/// </summary>
	public static S GetActiveSetting<S>() where S : SettingComponent
	{
		EnsureRegistered<S>();
		return (S)TryGetActiveSetting(typeof(S));
	}

	/// <summary>
	/// The active setting of type S, once there is one.
	/// </summary>
	public static Task<S> GetActiveSettingAsync<S>() where S : SettingComponent
	{
		TaskCompletionSource<S> source = new TaskCompletionSource<S>(TaskCreationOptions.RunContinuationsAsynchronously);
		WhenActive<S>(delegate(SettingComponent s)
		{
			source.TrySetResult((S)s);
		});
		return source.Task;
	}

	/// <summary>
	/// Runs the action on the active setting, now or as soon as one is active.
	/// </summary>
	private static void WhenActive<S>(Action<SettingComponent> action) where S : SettingComponent
	{
		EnsureRegistered<S>();
		SettingComponent setting;
		lock (_lock)
		{
			setting = TryGetActiveSetting(typeof(S));
			if (setting == null)
			{
				if (!_waiting.TryGetValue(typeof(S), out var list))
				{
					list = new List<Action<SettingComponent>>();
					_waiting.Add(typeof(S), list);
				}
				list.Add(action);
				return;
			}
		}
		action(setting);
	}

	/// <summary>
	/// Changes the active setting of type S on its world's thread (at once when already there);
	/// without an active setting the change waits for one.
	/// </summary>
	public static void UpdateActiveSetting<S>(Action<S> update) where S : SettingComponent
	{
		UpdateActiveSettingAsync(update);
	}

	public static Task UpdateActiveSettingAsync<S>(Action<S> update) where S : SettingComponent
	{
		TaskCompletionSource<bool> done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
		WhenActive<S>(delegate(SettingComponent setting)
		{
			void Apply()
			{
				try
				{
					update((S)setting);
					done.TrySetResult(true);
				}
				catch (Exception ex)
				{
					done.TrySetException(ex);
				}
			}
			if (setting.World.CanMakeSynchronousChanges)
			{
				Apply();
			}
			else
			{
				setting.RunSynchronously(Apply);
			}
		});
		return done.Task;
	}

	/// <summary>
	/// Makes the component the active one of its type: the previous one is deactivated, and the
	/// component and value listeners are told, as is anything waiting for a setting of the type.
	/// </summary>
	internal static void SetCurrentSettingComponent<S>(S setting) where S : SettingComponent
	{
		SettingComponent previous;
		List<Action<SettingComponent>> waiting;
		lock (_lock)
		{
			_active.TryGetValue(typeof(S), out previous);
			if (previous == setting)
			{
				return;
			}
			_active[typeof(S)] = setting;
			if (_waiting.Remove(typeof(S), out waiting) == false)
			{
				waiting = null;
			}
		}
		if (previous != null && !previous.IsRemoved)
		{
			previous.RunDeactivated();
		}
		setting.RunActivated();
		Invoke(_componentHandlers, setting);
		Invoke(_valueHandlers, setting);
		if (waiting != null)
		{
			foreach (Action<SettingComponent> action in waiting)
			{
				action(setting);
			}
		}
	}

	/// <summary>
	/// A setting's value changed: its value listeners are told when it is the active one.
	/// </summary>
	internal static void ValueChanged<S>(S setting) where S : SettingComponent
	{
		AnySettingChanged?.Invoke(setting);
		if (TryGetActiveSetting(typeof(S)) == setting)
		{
			Invoke(_valueHandlers, setting);
		}
	}

	private static void Invoke<S>(Dictionary<Type, List<Delegate>> handlers, S setting) where S : SettingComponent
	{
		Delegate[] list;
		lock (_lock)
		{
			if (!handlers.TryGetValue(typeof(S), out var registered))
			{
				return;
			}
			list = registered.ToArray();
		}
		foreach (SettingUpdateHandler<S> handler in list)
		{
			try
			{
				handler(setting);
			}
			catch (Exception ex)
			{
				UniLog.Error($"Exception in a listener of {setting.GetType().Name}:\n{ex}");
			}
		}
	}

	private static void Register<S>(Dictionary<Type, List<Delegate>> handlers, SettingUpdateHandler<S> handler) where S : SettingComponent
	{
		EnsureRegistered<S>();
		S active;
		lock (_lock)
		{
			if (!handlers.TryGetValue(typeof(S), out var list))
			{
				list = new List<Delegate>();
				handlers.Add(typeof(S), list);
			}
			list.Add(handler);
			active = (S)TryGetActiveSetting(typeof(S));
		}
		if (active != null)
		{
			handler(active);
		}
	}

	private static void Unregister(Dictionary<Type, List<Delegate>> handlers, Type type, Delegate handler)
	{
		lock (_lock)
		{
			if (handlers.TryGetValue(type, out var list))
			{
				list.Remove(handler);
			}
		}
	}

	/// <summary>
	/// The handler is called with the active setting now (when there is one), whenever another
	/// component becomes active, and on every change of the active one's values.
	/// </summary>
	public static void RegisterValueChanges<S>(SettingUpdateHandler<S> handler) where S : SettingComponent
	{
		Register(_valueHandlers, handler);
	}

	public static void UnregisterValueChanges<S>(SettingUpdateHandler<S> handler) where S : SettingComponent
	{
		Unregister(_valueHandlers, typeof(S), handler);
	}

	/// <summary>
	/// The handler is called with the active setting now (when there is one) and whenever another
	/// component becomes active; it reads the values from the component itself.
	/// </summary>
	public static void RegisterComponentChanges<S>(SettingUpdateHandler<S> handler) where S : SettingComponent
	{
		Register(_componentHandlers, handler);
	}

	public static void UnregisterComponentChanges<S>(SettingUpdateHandler<S> handler) where S : SettingComponent
	{
		Unregister(_componentHandlers, typeof(S), handler);
	}

	/// <summary>
	/// The handler is told of items added to and removed from the subcategory (a list or dictionary
	/// of the active setting), and when its sorting changed.
	/// </summary>
	public static void RegisterSubcategoryChanges<S>(SettingSubcategoryUpdateHandler<S> handler, string subcategory) where S : SettingComponent
	{
		EnsureRegistered<S>();
		lock (_lock)
		{
			if (!_subcategoryHandlers.TryGetValue((typeof(S), subcategory), out var list))
			{
				list = new List<Delegate>();
				_subcategoryHandlers.Add((typeof(S), subcategory), list);
			}
			list.Add(handler);
		}
	}

	public static void UnregisterSubcategoryChanges<S>(SettingSubcategoryUpdateHandler<S> handler, string subcategory) where S : SettingComponent
	{
		lock (_lock)
		{
			if (_subcategoryHandlers.TryGetValue((typeof(S), subcategory), out var list))
			{
				list.Remove(handler);
			}
		}
	}

	private static void SubcategoryChanged<S>(S setting, string subcategory, DataFeedItem item, DataFeedItemChange change) where S : SettingComponent
	{
		if (TryGetActiveSetting(typeof(S)) != setting)
		{
			return;
		}
		Delegate[] list;
		lock (_lock)
		{
			if (!_subcategoryHandlers.TryGetValue((typeof(S), subcategory), out var registered))
			{
				return;
			}
			list = registered.ToArray();
		}
		foreach (SettingSubcategoryUpdateHandler<S> handler in list)
		{
			handler(setting, subcategory, item, change);
		}
	}

	internal static void ElementAdded<S>(S setting, string subcategory, DataFeedItem item) where S : SettingComponent
	{
		SubcategoryChanged(setting, subcategory, item, DataFeedItemChange.Added);
	}

	internal static void ElementRemoved<S>(S setting, string subcategory, DataFeedItem item) where S : SettingComponent
	{
		SubcategoryChanged(setting, subcategory, item, DataFeedItemChange.Removed);
	}

	internal static void SortingInvalidated<S>(S setting, string subcategory) where S : SettingComponent
	{
		SubcategoryChanged(setting, subcategory, null, DataFeedItemChange.PathSortingInvalidated);
	}
}
