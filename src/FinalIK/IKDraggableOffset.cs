using Elements.Core;

namespace FenrefenEngine.FinalIK;

/// <summary>
/// A handle for an IK target: the target's position and rotation (given in the solver's offset
/// space) follow this slot, so dragging the slot moves the target, and the target's weight is held
/// at full while the handle is enabled.
/// </summary>
[Category("Utility/Inverse Kinematics")]
public class IKDraggableOffset : Component
{
	public readonly SyncRef<IKSolver> Solver;

	public readonly FieldDrive<float3> PositionTarget;

	public readonly FieldDrive<floatQ> RotationTarget;

	public readonly FieldDrive<float> Weight;

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		IKSolver solver = Solver.Target;
		if (solver == null)
		{
			return;
		}
		Slot space = solver.GetOffsetSpace();
		if (PositionTarget.IsLinkValid)
		{
			PositionTarget.Target.Value = space.GlobalPointToLocal(Slot.GlobalPosition);
		}
		if (RotationTarget.IsLinkValid)
		{
			RotationTarget.Target.Value = space.GlobalRotationToLocal(Slot.GlobalRotation);
		}
		if (Weight.IsLinkValid)
		{
			Weight.Target.Value = 1f;
		}
	}
}
