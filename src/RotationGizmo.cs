/*
 * Builds three single-axis rotation gizmos as child slots and aims them all at one rotation. On
 * attach it creates children "X", "Y" and "Z", colours them red, green and blue, and sets their
 * axes to right, up and forward. SetTarget then points all three at the same rotation field and
 * slot.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class RotationGizmo : Component
{
	protected readonly SyncRef<AxisRotationGizmo> _xGizmo;

	protected readonly SyncRef<AxisRotationGizmo> _yGizmo;

	protected readonly SyncRef<AxisRotationGizmo> _zGizmo;

	// Also fills the three references that SetTarget reads. SetTarget dereferences them without
	// null checks, so it needs this to have run first.
	protected override void OnAttach()
	{
		AxisRotationGizmo xGizmo = base.Slot.AddSlot("X").AttachComponent<AxisRotationGizmo>();
		AxisRotationGizmo yGizmo = base.Slot.AddSlot("Y").AttachComponent<AxisRotationGizmo>();
		AxisRotationGizmo zGizmo = base.Slot.AddSlot("Z").AttachComponent<AxisRotationGizmo>();
		xGizmo.SetColor(colorX.Red);
		yGizmo.SetColor(colorX.Green);
		zGizmo.SetColor(colorX.Blue);
		xGizmo.Axis.Value = float3.Right;
		yGizmo.Axis.Value = float3.Up;
		zGizmo.Axis.Value = float3.Forward;
		_xGizmo.Target = xGizmo;
		_yGizmo.Target = yGizmo;
		_zGizmo.Target = zGizmo;
	}

	public void SetTarget(IField<floatQ> field, Slot slot, bool useLocalSpace)
	{
		AxisRotationGizmo xGizmo = _xGizmo.Target;
		AxisRotationGizmo yGizmo = _yGizmo.Target;
		AxisRotationGizmo zGizmo = _zGizmo.Target;
		xGizmo.TargetRotation.Target = field;
		yGizmo.TargetRotation.Target = field;
		zGizmo.TargetRotation.Target = field;
		xGizmo.TargetSlot.Target = slot;
		yGizmo.TargetSlot.Target = slot;
		zGizmo.TargetSlot.Target = slot;
		// Rotation space is set the same way whatever useLocalSpace is: the target slot with
		// UseParentSpace true.
		xGizmo.RotationSpace.LocalSpace.Target = slot;
		yGizmo.RotationSpace.LocalSpace.Target = slot;
		zGizmo.RotationSpace.LocalSpace.Target = slot;
		xGizmo.RotationSpace.UseParentSpace.Value = true;
		yGizmo.RotationSpace.UseParentSpace.Value = true;
		zGizmo.RotationSpace.UseParentSpace.Value = true;
		// The two branches differ only in AxisSpace.LocalSpace, which is either the target slot or
		// cleared to null. UseParentSpace is false in both.
		if (useLocalSpace)
		{
			xGizmo.AxisSpace.LocalSpace.Target = slot;
			yGizmo.AxisSpace.LocalSpace.Target = slot;
			zGizmo.AxisSpace.LocalSpace.Target = slot;
			xGizmo.AxisSpace.UseParentSpace.Value = false;
			yGizmo.AxisSpace.UseParentSpace.Value = false;
			zGizmo.AxisSpace.UseParentSpace.Value = false;
		}
		else
		{
			xGizmo.AxisSpace.LocalSpace.Target = null;
			yGizmo.AxisSpace.LocalSpace.Target = null;
			zGizmo.AxisSpace.LocalSpace.Target = null;
			xGizmo.AxisSpace.UseParentSpace.Value = false;
			yGizmo.AxisSpace.UseParentSpace.Value = false;
			zGizmo.AxisSpace.UseParentSpace.Value = false;
		}
	}
}
