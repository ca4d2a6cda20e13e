/*
 * Tracks the local user's headset. Each common update it fetches the current headset device. When
 * the device differs from the cached one, it rebinds the synced battery streams and sets
 * IsHeadsetActive, so other users see the state.
 */
using System;

namespace FenrefenEngine;

public class HeadsetProxy : UserComponent
{
	public Sync<bool> IsHeadsetActive;

	public SyncRef<ValueStream<float>> BatteryLevel;

	public SyncRef<ValueStream<bool>> BatteryCharging;

	private GeneralHeadset _currentHeadset;

	protected override void OnCommonUpdate()
	{
		if (!base.User.IsLocalUser)
		{
			return;
		}
		// A null result, when no headset is present, clears both battery targets and sets
		// IsHeadsetActive to false.
		GeneralHeadset device = InputInterface.GetDevice<GeneralHeadset>();
		if (device != _currentHeadset)
		{
			BatteryLevel.Target = device?.BatteryLevel.GetStream(base.World);
			BatteryCharging.Target = device?.BatteryCharging.GetStream(base.World);
			IsHeadsetActive.Value = device != null;
			_currentHeadset = device;
		}
	}

	protected override void OnDispose()
	{
		base.OnDispose();
		// Only the cached reference is dropped; the synced targets keep their last values.
		_currentHeadset = null;
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		IsHeadsetActive = new Sync<bool>();
		BatteryLevel = new SyncRef<ValueStream<float>>();
		BatteryCharging = new SyncRef<ValueStream<bool>>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Indices 0 to 2 are the component's members and 3 to 5 are this class's fields. Any other
		// index, for example 6, throws.
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => IsHeadsetActive, 
			4 => BatteryLevel, 
			5 => BatteryCharging, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static HeadsetProxy __New()
	{
		return new HeadsetProxy();
	}
}
