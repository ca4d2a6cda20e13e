/*
 * Copies the interactive camera's live flag into a raw output on every common update, so other
 * components can read whether the local user is live.
 */
using System;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Utility" })]
public class LocalUserLiveStatus : Component
{
	public RawOutput<bool> IsLive;

	protected override void OnCommonUpdate()
	{
		IsLive.Value = InteractiveCameraControl.IsLive;
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		IsLive = new RawOutput<bool>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => IsLive, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static LocalUserLiveStatus __New()
	{
		return new LocalUserLiveStatus();
	}
}
