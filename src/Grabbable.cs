using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Makes its slot grabbable: a grab moves the slot under the grabber's holder (keeping its global
/// pose), so it follows the hand or laser; a release puts it back under the parent it was taken
/// from (or the world root when that is gone), again keeping its global pose.
/// </summary>
[Category("Transform/Interaction")]
public class Grabbable : Component, IGrabbable, IInteractionTarget
{
	public readonly Sync<bool> ReparentOnRelease;

	public readonly Sync<bool> Scalable;

	public readonly Sync<int> GrabPriority;

	public readonly SyncDelegate<GrabCheck> CustomCanGrabCheck;

	protected readonly SyncRef<Grabber> _grabber;

	protected readonly SyncRef<Slot> _lastParent;

	public Grabber Grabber => _grabber.Target;

	public bool IsGrabbed => Grabber != null;

	bool IGrabbable.Scalable => Scalable.Value;

	public bool Receivable => true;

	public bool AllowOnlyPhysicalGrab => false;

	int IGrabbable.GrabPriority => GrabPriority.Value;

	public virtual int InteractionTargetPriority => 0;

	public event Action<IGrabbable> OnLocalGrabbed;

	public event Action<IGrabbable> OnLocalReleased;

	protected override void OnAwake()
	{
		base.OnAwake();
		ReparentOnRelease.Value = true;
		Scalable.Value = true;
	}

	public virtual InteractionDescription GetInteractionDescription(InteractionLaser laser)
	{
		return laser.GetGrabInteractionDescription(IsGrabbed);
	}

	/// <summary>
	/// Not while held, disabled or inactive, nor while something else drives the slot's transform;
	/// then the custom check decides.
	/// </summary>
	public bool CanGrab(Grabber grabber)
	{
		if (IsRemoved || !Enabled || !Slot.IsActive || IsGrabbed)
		{
			return false;
		}
		if ((Slot.Position_Field.IsDriven && !Slot.Position_Field.IsHooked) || (Slot.Rotation_Field.IsDriven && !Slot.Rotation_Field.IsHooked))
		{
			return false;
		}
		if (CustomCanGrabCheck.Target != null && !CustomCanGrabCheck.Target(this, grabber))
		{
			return false;
		}
		return true;
	}

	public IGrabbable Grab(Grabber grabber, Slot holdSlot, bool supressEvents = false)
	{
		if (!CanGrab(grabber) || holdSlot == null)
		{
			return null;
		}
		_lastParent.Target = Slot.Parent;
		_grabber.Target = grabber;
		Slot.SetParent(holdSlot, keepGlobalTransform: true);
		if (!supressEvents)
		{
			RunGrabEvent(released: false);
		}
		return this;
	}

	public void Release(Grabber grabber, bool supressEvents = false)
	{
		if (grabber != _grabber.Target)
		{
			return;
		}
		_grabber.Target = null;
		if (ReparentOnRelease.Value)
		{
			Slot parent = _lastParent.Target;
			if (parent == null || parent.IsRemoved || parent.IsChildOf(Slot, includeSelf: true))
			{
				parent = World.RootSlot;
			}
			Slot.SetParent(parent, keepGlobalTransform: true);
		}
		_lastParent.Target = null;
		if (!supressEvents)
		{
			RunGrabEvent(released: true);
		}
	}

	/// <summary>
	/// Receivers on this slot and on the world root get the event, then the local listeners; an
	/// exception is logged and stops the rest.
	/// </summary>
	private void RunGrabEvent(bool released)
	{
		try
		{
			List<IGrabEventReceiver> receivers = Pool.BorrowList<IGrabEventReceiver>();
			Slot.GetComponents(receivers);
			World.RootSlot.GetComponents(receivers);
			foreach (IGrabEventReceiver receiver in receivers)
			{
				if (released)
				{
					receiver.OnReleased(this);
				}
				else
				{
					receiver.OnGrabbed(this);
				}
			}
			Pool.Return(ref receivers);
			if (released)
			{
				OnLocalReleased?.Invoke(this);
			}
			else
			{
				OnLocalGrabbed?.Invoke(this);
			}
		}
		catch (Exception ex)
		{
			UniLog.Error($"Exception running {(released ? "OnReleased" : "OnGrabbed")} event on {this}:\n{ex}");
		}
	}

	protected override void OnCommonUpdate()
	{
		// A grabber that was destroyed leaves the object behind where it is.
		if (_grabber.Target == null && _grabber.RawTarget != null)
		{
			_grabber.Target = null;
			_lastParent.Target = null;
		}
	}

	protected override void OnDisabled()
	{
		base.OnDisabled();
		if (IsGrabbed)
		{
			Grabber grabber = Grabber;
			grabber.Release(this);
		}
	}

	protected override void OnDuplicate()
	{
		// A copy does not start out held by the original's grabber.
		_grabber.Target = null;
		_lastParent.Target = null;
	}
}
