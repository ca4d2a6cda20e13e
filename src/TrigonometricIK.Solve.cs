using Elements.Core;
using StrikePose;

namespace FenrefenEngine;

public partial class TrigonometricIK
{
	/// <summary>
	/// Puts the bone's solver bone at the bone's initial pose (this slot's space), which the chain's
	/// rebuild takes as its rest pose. False when the bone isn't set up.
	/// </summary>
	private static bool Assign(ChainBone bone)
	{
		if (!bone.IsValid)
		{
			return false;
		}
		bone.MappedBone.Position = bone.InitialPosition.Value;
		bone.MappedBone.Rotation = bone.InitialRotation.Value;
		return true;
	}

	/// <summary>
	/// Each update the end bone reaches for the target effector (bending toward the bend effector,
	/// when there is one) and the solved pose is written to the bones.
	/// </summary>
	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (_structureDirty)
		{
			Rebuild();
		}
		Slot target = TargetEffector.Target;
		if (!_chainIsValid || target == null)
		{
			return;
		}
		_effector.TargetPosition = Slot.GlobalPointToLocal(target.GlobalPosition);
		_effector.TargetRotation = Slot.GlobalRotationToLocal(target.GlobalRotation);
		Slot bend = BendEffector.Target;
		float3? bendTarget = ((bend != null) ? new float3?(Slot.GlobalPointToLocal(bend.GlobalPosition)) : null);
		TrigonometricSolver.Solve(BaseBone.MappedBone, MidBone.MappedBone, EndBone.MappedBone, _baseLength, _midLength, _effector, bendTarget);
		WriteBackResults();
	}
}
