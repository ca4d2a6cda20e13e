/*
 * Base class for grabbable objects that follow a hold slot. Grab checks CanGrab, releases any
 * current grabber, records a transform undo state and stores the grabber and hold slot. It then
 * claims drives on the position, rotation and scale fields that nothing else drives, calls
 * DragStart and fires grab events. While grabbed, OnCommonUpdate calls UpdateTransform each frame;
 * Release calls DragEnd and clears the grabber and drives. Subclasses choose the transform parts
 * they move through UsePosition, UseRotation and UseScale.
 */
using Elements.Core;
using Elements.Data;
using FenrefenEngine.Undo;
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

public abstract class Draggable : Component, IGrabbable, IInteractionTarget
{
	public readonly Sync<bool> EditModeOnly;

	public readonly Sync<bool> AllowSteal;

	public readonly Sync<bool> DropOnDisable;

	public readonly Sync<bool> DontDrive;

	[OldName("Physical")]
	public readonly Sync<bool> AllowOnlyPhysicalGrab;

	public readonly Sync<ActiveUserHandling> ActiveUserFilter;

	public readonly SyncDelegate<GrabCheck> CustomGrabCheck;

	protected readonly SyncRef<Grabber> _grabber;

	protected readonly SyncRef<Slot> _holdSlot;

	protected readonly DriveRef<Sync<float3>> _pos;

	protected readonly DriveRef<Sync<floatQ>> _rot;

	protected readonly DriveRef<Sync<float3>> _scl;

	[OldName("ActiveUserRootOnly")]
	[NonPersistent]
	protected readonly Sync<bool> __legacyActiveUserRootOnly;

	public readonly Sync<int> GrabPriority;

	protected abstract bool UsePosition { get; }

	protected abstract bool UseRotation { get; }

	protected abstract bool UseScale { get; }

	public bool CanUsePosition
	{
		get
		{
			// A field already driven elsewhere is usable only if that drive is hooked; these three
			// flags feed the undo state recorded in Grab.
			if (UsePosition && (!base.Slot.Position_Field.IsDriven || base.Slot.Position_Field.IsHooked))
			{
				return true;
			}
			return false;
		}
	}

	public bool CanUseRotation
	{
		get
		{
			if (UseRotation && (!base.Slot.Rotation_Field.IsDriven || base.Slot.Rotation_Field.IsHooked))
			{
				return true;
			}
			return false;
		}
	}

	public bool CanUseScale
	{
		get
		{
			if (UseScale && (!base.Slot.Scale_Field.IsDriven || base.Slot.Scale_Field.IsHooked))
			{
				return true;
			}
			return false;
		}
	}

	public bool DrivePosition
	{
		get
		{
			// Unlike the CanUse properties, hooks are ignored here: a field driven by anything,
			// hooked or not, is never claimed by Grab.
			if (UsePosition)
			{
				return !base.Slot.Position_Field.IsDriven;
			}
			return false;
		}
	}

	public bool DriveRotation
	{
		get
		{
			if (UseRotation)
			{
				return !base.Slot.Rotation_Field.IsDriven;
			}
			return false;
		}
	}

	public bool DriveScale
	{
		get
		{
			if (UseScale)
			{
				return !base.Slot.Scale_Field.IsDriven;
			}
			return false;
		}
	}

	public virtual int InteractionTargetPriority => 0;

	public virtual InteractionDescription GetInteractionDescription(InteractionLaser laser)
	{
		return laser.GetGrabInteractionDescription(IsGrabbed);
	}

	public bool CanGrab(Grabber grabber)
	{
		if (IsRemoved)
		{
			return false;
		}
		if (!Enabled)
		{
			return false;
		}
		if (IsGrabbed)
		{
			// A held object can be taken only when AllowSteal is on and the current grabber is not
			// under the local user.
			if (!AllowSteal.Value || Grabber.IsUnderLocalUser)
			{
				return false;
			}
		}
		if (EditModeOnly.Value && !base.LocalUser.EditMode)
		{
			return false;
		}
		if (!ActiveUserFilter.Value.CanGrab(base.Slot))
		{
			return false;
		}
		// Same rule as the CanUse properties: an unhooked foreign drive on a part this class moves
		// refuses the grab.
		if (UsePosition && base.Slot.Position_Field.IsDriven && !base.Slot.Position_Field.IsHooked)
		{
			return false;
		}
		if (UseRotation && base.Slot.Rotation_Field.IsDriven && !base.Slot.Rotation_Field.IsHooked)
		{
			return false;
		}
		if (UseScale && base.Slot.Scale_Field.IsDriven && !base.Slot.Scale_Field.IsHooked)
		{
			return false;
		}
		// An unset custom check passes; a set one can veto the grab.
		if (CustomGrabCheck.Target != null && !CustomGrabCheck.Target(this, grabber))
		{
			return false;
		}
		if (!Permissions.Check(this, (GrabbablePermissions p) => p.CanGrab(this)))
		{
			return false;
		}
		return true;
	}

	public Grabber Grabber => _grabber.Target;

	public bool IsGrabbed => Grabber != null;

	public event Action<IGrabbable> OnLocalGrabbed;

	public event Action<IGrabbable> OnLocalReleased;

	bool IGrabbable.Scalable => UseScale;

	public bool Receivable => false;

	bool IGrabbable.AllowOnlyPhysicalGrab => AllowOnlyPhysicalGrab;

	int IGrabbable.GrabPriority => GrabPriority.Value;

	public IGrabbable Grab(Grabber grabber, Slot holdSlot, bool supressEvents = false)
	{
		if (CanGrab(grabber))
		{
			// When stealing, the previous grabber is released first with its release events, so
			// its DragEnd runs before the new DragStart.
			if (IsGrabbed)
			{
				Release(Grabber);
			}
			// The undo state is taken before any drive is claimed, so it holds the pre-grab
			// transform of the parts that can change.
			this.Slot.CreateTransformUndoState(parent: false, CanUsePosition, CanUseRotation, CanUseScale);
			_grabber.Target = grabber;
			_holdSlot.Target = holdSlot;
			// With DontDrive the fields stay undriven and UpdateTransform writes them directly,
			// gated in OnCommonUpdate.
			if (!DontDrive.Value)
			{
				if (DrivePosition)
				{
					_pos.Target = base.Slot.Position_Field;
				}
				if (DriveRotation)
				{
					_rot.Target = base.Slot.Rotation_Field;
				}
				if (DriveScale)
				{
					_scl.Target = base.Slot.Scale_Field;
				}
			}
			DragStart(holdSlot);
			if (!supressEvents)
			{
				RunGrabEvent(released: false);
			}
			return this;
		}
		return null;
	}

	public void Release(Grabber grabber, bool supressEvents = false)
	{
		// Releases from any other grabber are ignored, so a grabber that lost the object to a
		// steal cannot drop it.
		if (grabber == _grabber.Target)
		{
			// DragEnd gets the hold slot before references are cleared; _holdSlot itself stays
			// set.
			DragEnd(_holdSlot.Target);
			_grabber.Target = null;
			_pos.Target = null;
			_rot.Target = null;
			_scl.Target = null;
			if (!supressEvents)
			{
				RunGrabEvent(released: true);
			}
		}
	}

	private void RunGrabEvent(bool released)
	{
		try
		{
			// Receivers on this slot come first, then those on the world root; the local C# events
			// fire after all of them.
			List<IGrabEventReceiver> receivers = Pool.BorrowList<IGrabEventReceiver>();
			base.Slot.GetComponents(receivers);
			base.World.RootSlot.GetComponents(receivers);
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
				this.OnLocalReleased?.Invoke(this);
			}
			else
			{
				this.OnLocalGrabbed?.Invoke(this);
			}
		}
		catch (Exception ex)
		{
			// An exception from any receiver or handler is logged, and the receivers after it in
			// the loop are not called.
			Debug.Error($"Exception running {(released ? "OnReleased" : "OnGrabbed")} event on {this}:\n{ex}");
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		DropOnDisable.Value = true;
	}

	protected override void OnCommonUpdate()
	{
		if (IsGrabbed)
		{
			Slot target = _holdSlot.Target;
			User activeUser = target.ActiveUser;
			// With drives claimed every client runs UpdateTransform; with DontDrive only the
			// client of the hold slot's active user runs it, or any client when that slot has no
			// active user.
			if (!DontDrive.Value || activeUser == base.LocalUser || activeUser == null)
			{
				UpdateTransform(target);
			}
		}
		else if (_grabber.RawTarget != null)
		{
			_grabber.Target = null;
			_pos.Target = null;
			_rot.Target = null;
			_scl.Target = null;
		}
	}

	protected override void OnDuplicate()
	{
		// On duplication a held object is released through the normal path, events included.
		if (IsGrabbed)
		{
			Release(Grabber);
		}
	}

	protected override void OnDisabled()
	{
		base.OnDisabled();
		if (IsGrabbed && DropOnDisable.Value)
		{
			Release(Grabber);
		}
	}

	protected virtual void DragEnd(Slot reference)
	{
	}

	protected abstract void DragStart(Slot reference);

	protected abstract void UpdateTransform(Slot reference);

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// The legacy flag is read under its old name and never saved; when set, it is converted to
		// ActiveUserWhenPresent through RunSynchronously instead of during the load itself.
		if (__legacyActiveUserRootOnly.Value)
		{
			RunSynchronously(delegate
			{
				ActiveUserFilter.Value = ActiveUserHandling.ActiveUserWhenPresent;
			});
		}
	}
}
