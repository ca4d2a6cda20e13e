/*
 * In the userspace world, keeps seated mode in step between a synced field and the input
 * interface. User height is bound to the UserHeight setting on attach, or after loading when the
 * data was saved at type version 0.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Utility" })]
public class UserTrackingSpaceSync : Component
{
	public Sync<bool> SeatedMode;

	public Sync<float> UserHeight;

	private bool _initialized;

	public override int Version => 1;

	protected override void OnAttach()
	{
		base.OnAttach();
		Setup();
	}

	protected override void OnCommonUpdate()
	{
		if (World != Userspace.UserspaceWorld)
		{
			return;
		}
		// On the first update, or when the field is unchanged, the input state is copied in; after
		// that, a change to the field is pushed out to the input interface.
		if (_initialized && SeatedMode.WasChanged)
		{
			base.InputInterface.SeatedMode = SeatedMode.Value;
		}
		else
		{
			SeatedMode.Value = base.InputInterface.SeatedMode;
		}
		// Clearing the flag here stops the value just copied in from being treated as a change on
		// the next update.
		SeatedMode.WasChanged = false;
		_initialized = true;
	}

	private void Setup()
	{
		UserHeight.SyncWithSetting<float, UserMetricsSettings>("UserHeight");
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Data saved before version 1 gets the setting binding once loading has finished.
		if (control.GetTypeVersion(GetType()) == 0)
		{
			control.OnLoaded(this, Setup);
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		SeatedMode = new Sync<bool>();
		UserHeight = new Sync<float>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => SeatedMode, 
			4 => UserHeight, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static UserTrackingSpaceSync __New()
	{
		return new UserTrackingSpaceSync();
	}
}
