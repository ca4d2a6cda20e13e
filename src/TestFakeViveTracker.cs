/*
 * Feeds a fake Vive tracker input device with this slot's pose, expressed relative to the local
 * user root, on each update, but only for the assigned user. The device is found by matching
 * UniqueID to Id, or created if none matches. Id gets a fresh GUID on attach and on duplicate, so
 * each copy drives its own device. Destroy marks the tracker as not tracking.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
public class TestFakeViveTracker : Component
{
	public readonly Sync<string> Id;

	public readonly Sync<bool> IsTracking;

	public readonly UserRef User;

	private ViveTracker _registeredTracker;

	protected override void OnAttach()
	{
		base.OnAttach();
		Id.Value = Guid.NewGuid().ToString();
		IsTracking.Value = true;
		User.Target = base.LocalUser;
	}

	protected override void OnCommonUpdate()
	{
		if (User.Target != base.LocalUser)
		{
			return;
		}
		if (_registeredTracker == null)
		{
			// Looks up by UniqueID first so an existing device with this Id is reused rather than
			// created twice.
			_registeredTracker = base.InputInterface.GetDevice((ViveTracker t) => t.UniqueID == Id.Value);
			if (_registeredTracker == null)
			{
				_registeredTracker = base.InputInterface.CreateDevice<ViveTracker>("Fake Vive Tracker");
				_registeredTracker.UniqueID = Id.Value;
			}
		}
		_registeredTracker.IsTracking = IsTracking;
		_registeredTracker.RawPosition = base.LocalUserRoot.Slot.GlobalPointToLocal(base.Slot.GlobalPosition);
		_registeredTracker.RawRotation = base.LocalUserRoot.Slot.GlobalRotationToLocal(base.Slot.GlobalRotation);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (_registeredTracker != null)
		{
			_registeredTracker.IsTracking = false;
		}
	}

	protected override void OnDuplicate()
	{
		base.OnDuplicate();
		Id.Value = Guid.NewGuid().ToString();
	}
}
