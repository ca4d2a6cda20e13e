/*
 * On each common update, copies the source slot's global position and rotation onto this slot, but
 * only for whichever of the two drives is linked. Both drives are linked on attach, and
 * DrivePosition and DriveRotation turn them on or off by linking or unlinking the drive.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class CopyGlobalTransform : Component
{
	public readonly SyncRef<Slot> Source;

	protected readonly FieldDrive<float3> _posDrive;

	protected readonly FieldDrive<floatQ> _rotDrive;

	public bool DrivePosition
	{
		get
		{
			return _posDrive.IsLinkValid;
		}
		set
		{
			if (value)
			{
				_posDrive.Target = base.Slot.Position_Field;
			}
			else
			{
				_posDrive.Target = null;
			}
		}
	}

	public bool DriveRotation
	{
		get
		{
			return _rotDrive.IsLinkValid;
		}
		set
		{
			if (value)
			{
				_rotDrive.Target = base.Slot.Rotation_Field;
			}
			else
			{
				_rotDrive.Target = null;
			}
		}
	}

	protected override void OnAttach()
	{
		_posDrive.Target = base.Slot.Position_Field;
		_rotDrive.Target = base.Slot.Rotation_Field;
	}

	protected override void OnCommonUpdate()
	{
		// With no source, the slot keeps its last position and rotation.
		if (Source.Target != null)
		{
			if (_posDrive.IsLinkValid)
			{
				base.Slot.GlobalPosition = Source.Target.GlobalPosition;
			}
			if (_rotDrive.IsLinkValid)
			{
				base.Slot.GlobalRotation = Source.Target.GlobalRotation;
			}
		}
	}
}
