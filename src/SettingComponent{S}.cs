/*
 * Typed layer of the setting component that reports to the static Settings hub under the concrete
 * type S. It reports value changes, additions and removals in recorded collections, and sorting
 * invalidations when an element's sorting member changes. On attach, a user-owned setting copies
 * values from the matching local setting when inheritance is allowed. RegisterAsActive makes this
 * instance the current one for S. CreateOverride adds a new S under the slot path of the given
 * switches and copies this instance's values into it.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

public abstract class SettingComponent<S> : SettingComponent, ICustomInspector, IWorker, IWorldElement where S : SettingComponent<S>, new()
{
	protected override void OnAttach()
	{
		base.OnAttach();
		// Skipped when inheritance is turned off or the owner id does not resolve to a user owner.
		if (!base.InheritFromLocal || IdUtil.GetOwnerType(SettingOwnerId) != OwnerType.User)
		{
			return;
		}
		S setting = base.World.GetGloballyRegisteredComponent<SettingManagersManager>().LocalSettings.Target.GetSetting<S>();
		if (setting != null)
		{
			UniLog.Log($"Inheriting setting values from local settings for {typeof(S)}");
			CopyValues(setting);
		}
	}

	internal override void RegisterAsActive()
	{
		// Guards the `this as S` casts used throughout, which would give null if a subclass passed
		// a different S.
		if (typeof(S) != GetType())
		{
			throw new Exception("Generic type S doesn't match the actual type of the setting component!\n" + $"Setting component: {GetType()}, Generic argument: {typeof(S)}");
		}
		Settings.SetCurrentSettingComponent(this as S);
	}

	internal override void CreateOverride(List<SettingSwitchValue> switches)
	{
		// The parent manager places the new component under slots matching the switches, and the
		// new component then takes this instance's values.
		Slot.GetComponentInParents<SettingManager>().AddSettingComponent<S>(switches).CopyValues(this);
	}

	protected void NotifyValueChanged()
	{
		Settings.ValueChanged(this as S);
	}

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		ui.Button("DEBUG: Create override for DebugSwitch", CreateDebugOverride);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void CreateDebugOverride(IButton button, ButtonEventData eventData)
	{
		// The override uses the debug switch source's current value as its only switch.
		DebugSettingSwitchSource debugSettingSwitchSource = SettingSwitchSource.EnsureSettingSwitchSource<DebugSettingSwitchSource>(base.World);
		CreateOverride(new List<SettingSwitchValue>
		{
			debugSettingSwitchSource.CurrentValue
		});
	}

	private void ProcessElementAdded(ISyncMember element, string name, CollectionData data)
	{
		// Only Worker elements that have the named sorting member are watched. Each change to that
		// member tells Settings that the named collection's order is stale.
		if (data.sortingProperty != null && element is Worker worker)
		{
			ISyncMember syncMember = worker.GetSyncMember(data.sortingProperty);
			if (syncMember != null)
			{
				syncMember.Changed += delegate
				{
					Settings.SortingInvalidated(this as S, name);
				};
			}
		}
	}

	protected override void ListElementsAdded(ISyncList list, int startIndex, int count)
	{
		// Deferred through RunSynchronously. Elements are read at startIndex plus offset when it
		// runs, not when the event fires.
		RunSynchronously(delegate
		{
			if (_collectionData.TryGetValue(list.Name, out var value))
			{
				for (int i = 0; i < count; i++)
				{
					ISyncMember element = list.GetElement(startIndex + i);
					ProcessElementAdded(element, list.Name, value);
					Settings.ElementAdded(this as S, list.Name, value.listConverter(element));
				}
			}
		});
	}

	protected override void ListElementsRemoving(ISyncList list, int startIndex, int count)
	{
		if (!_collectionData.TryGetValue(list.Name, out var value))
		{
			return;
		}
		// Runs inside the event handler, so each element is converted at its index before the
		// removal is reported.
		for (int i = 0; i < count; i++)
		{
			ISyncMember element = list.GetElement(startIndex + i);
			Settings.ElementRemoved(this as S, list.Name, value.listConverter(element));
		}
	}

	protected override void DictElementAdded(ISyncDictionary dictionary, object key, ISyncMember element)
	{
		if (_collectionData.TryGetValue(dictionary.Name, out var value))
		{
			ProcessElementAdded(element, dictionary.Name, value);
			Settings.ElementAdded(this as S, dictionary.Name, value.dictConverter(key, element));
		}
	}

	protected override void DictElementRemoved(ISyncDictionary dictionary, object key, ISyncMember element)
	{
		if (_collectionData.TryGetValue(dictionary.Name, out var value))
		{
			Settings.ElementRemoved(this as S, dictionary.Name, value.dictConverter(key, element));
		}
	}

	/// <summary>
	/// Any change on this component is reported as a value change for S.
	/// </summary>
	protected override void OnChanges()
	{
		base.OnChanges();
		NotifyValueChanged();
	}
}
