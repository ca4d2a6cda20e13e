/*
 * Component that stores a display index in the synced Index field. The explicit
 * IDisplayManagerComponent property reads and writes that same field. GetSyncMember maps index 3
 * to Index, after the three base fields.
 */
using System;

namespace FenrefenEngine;

[Category(new string[] { "Input/Desktop" })]
public class DisplayIndex : Component, IDisplayManagerComponent
{
	public readonly Sync<int> Index;

	int IDisplayManagerComponent.DisplayIndex
	{
		get
		{
			return Index.Value;
		}
		set
		{
			Index.Value = value;
		}
	}

	public DisplayIndex()
	{
		Index = new Sync<int>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => Index, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static DisplayIndex __New()
	{
		return new DisplayIndex();
	}
}
