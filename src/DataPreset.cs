/*
 * Tracks whether a set of preset entries all have their targets set, and offers actions that apply
 * those entries. Whenever the component changes, IsActive is recomputed from the entries.
 * SetActive tells each usable entry to set its target, and SetValues tells each one to set its
 * value. These actions can be called as sync methods, from inspector buttons or by pressing a
 * button on the component. AddAllChildren rebuilds the entry list from components found under the
 * slot.
 */
using System;
using System.Text;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Data/Presets" })]
public class DataPreset : Component, ICustomInspector, IButtonPressReceiver
{
	public RawOutput<bool> IsActive;

	public SyncRelayList<IDataPresetEntry> Entries;

	protected override void OnChanges()
	{
		base.OnChanges();
		// Starts true, so an empty list, or one holding only null or invalid entries, counts as
		// active.
		bool allTargetsSet = true;
		foreach (IDataPresetEntry entry in Entries)
		{
			// One usable entry without its target set is enough to make the preset inactive, so
			// the loop stops early.
			if (entry != null && entry.IsValidEntry && !entry.IsTargetSet)
			{
				allTargetsSet = false;
				break;
			}
		}
		IsActive.Value = allTargetsSet;
	}

	[SyncMethod(typeof(Action), new string[] { })]
	public void SetActive()
	{
		foreach (IDataPresetEntry entry in Entries)
		{
			if (entry != null && entry.IsValidEntry)
			{
				entry.SetTarget();
			}
		}
	}

	[SyncMethod(typeof(Action), new string[] { })]
	public void SetValues()
	{
		foreach (IDataPresetEntry entry in Entries)
		{
			if (entry != null && entry.IsValidEntry)
			{
				entry.SetValue();
			}
		}
	}

	public void AddAllChildren()
	{
		// Clearing first drops any entries that were added by hand, so the list ends up holding
		// only the child components.
		Entries.Clear();
		foreach (IDataPresetEntry entry in base.Slot.GetComponentsInChildren<IDataPresetEntry>())
		{
			Entries.Add(entry);
		}
	}

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		// These buttons call the same methods as the sync actions; the handlers just forward to
		// them.
		ui.Button("Inspector.DataPreset.SetActive".AsLocaleKey(), OnSetActive);
		ui.Button("Inspector.DataPreset.SetValues".AsLocaleKey(), OnSetValues);
		ui.Button("Inspector.DataPreset.AddAllChildren".AsLocaleKey(), OnAddAllChildren);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnSetValues(IButton button, ButtonEventData eventData)
	{
		SetValues();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnSetActive(IButton button, ButtonEventData eventData)
	{
		SetActive();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnAddAllChildren(IButton button, ButtonEventData eventData)
	{
		AddAllChildren();
	}

	// Pressing the button applies the targets, the same as SetActive; Pressing and Released do
	// nothing.
	public void Pressed(IButton button, ButtonEventData eventData)
	{
		SetActive();
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}

	// Lists one line per entry that keeps IsActive false in OnChanges, using the entry's ToString.
	public string DebugMismatch()
	{
		StringBuilder stringBuilder = Pool.BorrowStringBuilder();
		foreach (IDataPresetEntry entry in Entries)
		{
			if (entry != null && entry.IsValidEntry && !entry.IsTargetSet)
			{
				stringBuilder.AppendLine($"{entry.ToString()}");
			}
		}
		string result = stringBuilder.ToString();
		// The text is copied out before the builder is given back to the pool.
		Pool.Return(ref stringBuilder);
		return result;
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		IsActive = new RawOutput<bool>();
		Entries = new SyncRelayList<IDataPresetEntry>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Indices 0–2 are the inherited members, then IsActive and Entries; any other index
		// throws.
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => IsActive, 
			4 => Entries, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static DataPreset __New()
	{
		return new DataPreset();
	}
}
