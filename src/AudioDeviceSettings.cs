using System;
using System.Collections.Generic;
using System.Linq;

namespace FenrefenEngine;

/// <summary>
/// Audio devices in the user's order of preference: the most preferred one that is present is
/// used. Choosing a device moves it to the top of the list.
/// </summary>
public abstract class AudioDeviceSettings<S> : SettingComponent<S> where S : AudioDeviceSettings<S>, new()
{
	[SettingSubcategoryList("EntryToItem", "Priority")]
	public readonly SyncList<AudioDeviceEntry> DevicePriorities;

	protected DataFeedItem EntryToItem(ISyncMember item)
	{
		AudioDeviceEntry entry = (AudioDeviceEntry)item;
		DataFeedOrderedItem<int> feedItem = new DataFeedOrderedItem<int>();
		feedItem.InitBase(entry.EntryID.Value, null, null, entry.DeviceName.Value ?? entry.EntryID.Value);
		feedItem.InitSorting(() => -entry.Priority.Value);
		entry.InitSetup<S>(feedItem, "GetEntry", setOrder: true, setupValueField: true);
		return feedItem;
	}

	[SyncMethod(typeof(SubsettingGetter), new string[] { })]
	public SyncObject GetEntry(string key)
	{
		return DevicePriorities.FirstOrDefault((AudioDeviceEntry e) => e.EntryID.Value == key);
	}

	/// <summary>
	/// The most preferred device the filter takes (e.g. one that is present), or null.
	/// </summary>
	public AudioDeviceEntry FindPreferredDevice(Predicate<AudioDeviceEntry> filter)
	{
		return FindPreferred(DevicePriorities, filter);
	}

	protected static AudioDeviceEntry FindPreferred(SyncList<AudioDeviceEntry> list, Predicate<AudioDeviceEntry> filter)
	{
		AudioDeviceEntry best = null;
		foreach (AudioDeviceEntry entry in list)
		{
			if (filter(entry) && (best == null || entry.Priority.Value > best.Priority.Value))
			{
				best = entry;
			}
		}
		return best;
	}

	/// <summary>
	/// Makes the device the most preferred one of the list, adding it when it isn't listed.
	/// </summary>
	protected static void MakePreferred(SyncList<AudioDeviceEntry> list, string deviceId, string name)
	{
		AudioDeviceEntry entry = list.FirstOrDefault((AudioDeviceEntry e) => e.EntryID.Value == deviceId);
		if (entry == null)
		{
			entry = list.Add();
			entry.EntryID.Value = deviceId;
			entry.Priority.Value = int.MinValue / 2;
		}
		entry.DeviceName.Value = name;
		entry.MakeFirst();
	}
}
