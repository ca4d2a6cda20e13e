/*
 * Keeps one active setting component per setting type. Components sit in a slot tree, nested under
 * switch slots. Switch sources report changes through SettingSwitchChanged, and these changes or a
 * newly added setting type mark the settings dirty. The next common update, unless suppressed,
 * recomputes them. Recomputing walks the tree, following only child slots whose switch is active,
 * and registers each found component. It also creates a component for each known type that was not
 * found. GetSetting walks the tree against given switch values instead of the live sources, and
 * adds a component when none matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Elements.Core;

namespace FenrefenEngine;

[ExceptionHandling(ExceptionAction.Ignore)]
[Category(new string[] { "Hidden" })]
[GloballyRegistered]
public class SettingManager : Component
{
	public readonly Sync<string> OwnerId;

	[NonPersistent]
	public readonly SyncRef<SettingManager> SupressedBy;

	// Holds the latest source for each switch source type. Switch activity is checked against
	// these during collection.
	private Dictionary<Type, SettingSwitchSource> _switchSources = new Dictionary<Type, SettingSwitchSource>();

	// Starts true so the first unsuppressed update computes settings.
	private bool _settingsDirty = true;

	public override bool UserspaceOnly => true;

	public bool IsSupressed => SupressedBy.Target != null;

	internal void MarkSettingsDirty()
	{
		_settingsDirty = true;
	}

	internal void SettingSwitchChanged(SettingSwitchSource settingSwitch)
	{
		// Stored even while suppressed, so the recompute that follows suppression sees current
		// sources.
		_switchSources[settingSwitch.GetType()] = settingSwitch;
		if (!IsSupressed)
		{
			MarkSettingsDirty();
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Settings.SettingTypeAdded += Settings_SettingTypeAdded;
	}

	protected override void OnDispose()
	{
		base.OnDispose();
		Settings.SettingTypeAdded -= Settings_SettingTypeAdded;
	}

	private void Settings_SettingTypeAdded(Type obj)
	{
		MarkSettingsDirty();
	}

	protected override void OnCommonUpdate()
	{
		// While suppressed, the flag is held true so that a recompute runs on the first update
		// after suppression ends.
		if (IsSupressed)
		{
			_settingsDirty = true;
		}
		else if (_settingsDirty)
		{
			_settingsDirty = false;
			RecomputeSettings();
		}
	}

	private void RecomputeSettings()
	{
		Dictionary<Type, SettingComponent> settings = Pool.BorrowDictionary<Type, SettingComponent>();
		List<SettingSwitchValue> switchValues = Pool.BorrowList<SettingSwitchValue>();
		CollectSettingsRecursive(base.Slot, settings, switchValues);
		Pool.Return(ref switchValues);
		// Deeper matches overwrite shallower ones in the dictionary, so for each type the
		// component under the most nested active switch is registered.
		foreach (KeyValuePair<Type, SettingComponent> item in settings)
		{
			item.Value.RegisterAsActive();
		}
		List<Type> settingTypes = Pool.BorrowList<Type>();
		Settings.GetSettingTypes(settingTypes);
		foreach (Type settingType in settingTypes)
		{
			if (!settings.ContainsKey(settingType))
			{
				List<SettingSwitchValue> defaultSwitches = null;
				// A setting type may supply a public static GetDefaultSettingSwitches that takes
				// the world. Its new component is then created under those switches instead of at
				// the root.
				MethodInfo method = settingType.GetMethod("GetDefaultSettingSwitches", BindingFlags.Static | BindingFlags.Public);
				if (method != null)
				{
					defaultSwitches = (List<SettingSwitchValue>)method.Invoke(null, new object[1] { base.World });
				}
				UniLog.Log("Instantiating new setting component: " + settingType);
				AddSettingComponent(settingType, defaultSwitches).RegisterAsActive();
			}
		}
		Pool.Return(ref settings);
	}

	private Slot GetRoot(List<SettingSwitchValue> switches)
	{
		Slot result = base.Slot;
		if (switches != null)
		{
			// Sorting by SwitchKey with an ordinal comparison makes the path independent of list
			// order: keys {b, a} and {a, b} both lead to root/a/b. The caller's list is sorted in
			// place.
			switches.Sort((SettingSwitchValue a, SettingSwitchValue b) => string.Compare(a.source.SwitchKey, b.source.SwitchKey, StringComparison.Ordinal));
			{
				foreach (SettingSwitchValue @switch in switches)
				{
					result = GetSettingSwitch(result, @switch);
				}
				return result;
			}
		}
		return result;
	}

	internal S AddSettingComponent<S>(List<SettingSwitchValue> switches) where S : SettingComponent, new()
	{
		return GetRoot(switches).AddSlot(typeof(S).Name).AttachComponent<S>();
	}

	internal SettingComponent AddSettingComponent(Type settingType, List<SettingSwitchValue> switches)
	{
		return (SettingComponent)GetRoot(switches).AddSlot(settingType.Name).AttachComponent(settingType);
	}

	private Slot GetSettingSwitch(Slot root, SettingSwitchValue value)
	{
		// Reuses the first child whose switch matches the value. Otherwise it creates a slot named
		// by the key and attaches a switch for the value.
		foreach (Slot child in root.Children)
		{
			SettingSwitch component = child.GetComponent<SettingSwitch>();
			if (component != null && component.Matches(value))
			{
				return child;
			}
		}
		Slot slot = root.AddSlot(value.source.SwitchKey);
		value.source.AttachSwitch(slot, value.value);
		return slot;
	}

	public S GetSetting<S>(List<SettingSwitchValue> matchSwitchValues = null) where S : SettingComponent, new()
	{
		Dictionary<Type, SettingComponent> settings = Pool.BorrowDictionary<Type, SettingComponent>();
		try
		{
			List<SettingSwitchValue> switchValues = Pool.BorrowList<SettingSwitchValue>();
			CollectSettingsRecursive(base.Slot, settings, switchValues, matchSwitchValues);
			Pool.Return(ref switchValues);
			foreach (KeyValuePair<Type, SettingComponent> item in settings)
			{
				if (item.Value is S result)
				{
					return result;
				}
			}
		}
		finally
		{
			Pool.Return(ref settings);
		}
		// Reached only when the walk found no component of type S. The new one goes under
		// matchSwitchValues, or at the root when that is null.
		return AddSettingComponent<S>(matchSwitchValues);
	}

	private void CollectSettingsRecursive(Slot root, Dictionary<Type, SettingComponent> settings, List<SettingSwitchValue> switches, List<SettingSwitchValue> overrideActiveValues = null)
	{
		foreach (Slot child in root.Children)
		{
			SettingComponent component = child.GetComponent<SettingComponent>();
			if (component == null)
			{
				continue;
			}
			// A component that rejects the switch path leading to it is destroyed on the next
			// synchronous run and is left out of the results.
			if (!component.IsValidSetOfSwitches(switches))
			{
				UniLog.Log($"Setting {component.WorkerTypeName} has invalid set of switches:\n{string.Join("\n", switches)}\nCleaning up!");
				RunSynchronously(component.Slot.Destroy);
				continue;
			}
			Type type = component.GetType();
			// Only a same-type component with the same parent counts as a duplicate. The same type
			// under a different switch slot replaces the entry instead.
			if (settings.TryGetValue(type, out var value) && value.Slot.Parent == component.Slot.Parent)
			{
				UniLog.Warning(string.Concat($"Found a duplicate setting of type {type}, cleaning up.\n" + $"Existing:\n{value}\n", $"Duplicate:\n{component}"));
				RunSynchronously(component.Slot.Destroy);
			}
			else
			{
				settings[component.GetType()] = component;
			}
		}
		foreach (Slot childSlot in root.Children)
		{
			SettingSwitch settingSwitch = childSlot.GetComponent<SettingSwitch>();
			if (settingSwitch == null)
			{
				continue;
			}
			// Without override values, a switch is followed when it is active against the stored
			// sources. With them, it is followed when it matches any of the given values.
			if (overrideActiveValues == null)
			{
				if (!settingSwitch.IsActive(_switchSources))
				{
					continue;
				}
			}
			else if (!overrideActiveValues.Any((SettingSwitchValue v) => settingSwitch.Matches(v)))
			{
				continue;
			}
			// switches holds the path of switch values from the root down to the slot being
			// scanned. A value is pushed before the recursive call and popped after it.
			switches.Add(settingSwitch.SwitchValue);
			// The override values are passed on, so nested switches are checked against them at
			// every level.
			CollectSettingsRecursive(childSlot, settings, switches, overrideActiveValues);
			switches.RemoveAt(switches.Count - 1);
		}
	}
}
