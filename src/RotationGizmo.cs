using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class RotationGizmo : Component
{
	protected readonly SyncRef<AxisRotationGizmo> _xGizmo;

	protected readonly SyncRef<AxisRotationGizmo> _yGizmo;

	protected readonly SyncRef<AxisRotationGizmo> _zGizmo;

	protected override void OnAttach()
	{
		// Each axis gets its own child slot, color and axis: X red to Right, Y green to Up, Z blue
		// to Forward.
		AxisRotationGizmo axisRotationGizmo = base.Slot.AddSlot("X").AttachComponent<AxisRotationGizmo>();
		AxisRotationGizmo axisRotationGizmo2 = base.Slot.AddSlot("Y").AttachComponent<AxisRotationGizmo>();
		AxisRotationGizmo axisRotationGizmo3 = base.Slot.AddSlot("Z").AttachComponent<AxisRotationGizmo>();
		axisRotationGizmo.SetColor(colorX.Red);
		axisRotationGizmo2.SetColor(colorX.Green);
		axisRotationGizmo3.SetColor(colorX.Blue);
		axisRotationGizmo.Axis.Value = float3.Right;
		axisRotationGizmo2.Axis.Value = float3.Up;
		axisRotationGizmo3.Axis.Value = float3.Forward;
		_xGizmo.Target = axisRotationGizmo;
		_yGizmo.Target = axisRotationGizmo2;
		_zGizmo.Target = axisRotationGizmo3;
	}

	// Assumes OnAttach has already filled all three gizmo refs.
	public void SetTarget(IField<floatQ> field, Slot slot, bool useLocalSpace)
	{
		AxisRotationGizmo target = _xGizmo.Target;
		AxisRotationGizmo target2 = _yGizmo.Target;
		AxisRotationGizmo target3 = _zGizmo.Target;
		target.TargetRotation.Target = field;
		target2.TargetRotation.Target = field;
		target3.TargetRotation.Target = field;
		target.TargetSlot.Target = slot;
		target2.TargetSlot.Target = slot;
		target3.TargetSlot.Target = slot;
		// Rotation is always measured in the target slot's parent space.
		target.RotationSpace.LocalSpace.Target = slot;
		target2.RotationSpace.LocalSpace.Target = slot;
		target3.RotationSpace.LocalSpace.Target = slot;
		target.RotationSpace.UseParentSpace.Value = true;
		target2.RotationSpace.UseParentSpace.Value = true;
		target3.RotationSpace.UseParentSpace.Value = true;
		// With local space the axes follow the slot's orientation; with null they use world space.
		// UseParentSpace is false in both branches.
		if (useLocalSpace)
		{
			target.AxisSpace.LocalSpace.Target = slot;
			target2.AxisSpace.LocalSpace.Target = slot;
			target3.AxisSpace.LocalSpace.Target = slot;
			target.AxisSpace.UseParentSpace.Value = false;
			target2.AxisSpace.UseParentSpace.Value = false;
			target3.AxisSpace.UseParentSpace.Value = false;
		}
		else
		{
			target.AxisSpace.LocalSpace.Target = null;
			target2.AxisSpace.LocalSpace.Target = null;
			target3.AxisSpace.LocalSpace.Target = null;
			target.AxisSpace.UseParentSpace.Value = false;
			target2.AxisSpace.UseParentSpace.Value = false;
			target3.AxisSpace.UseParentSpace.Value = false;
		}
	}
}
