using Elements.Core;

namespace FenrefenEngine;

public partial class AxisRotationAligner
{
	/// <summary>
	/// Drives the rotation to LocalRotation turned by the shortest arc that takes LocalDirection
	/// (under LocalRotation, in the parent's space) onto the target direction.
	/// </summary>
	private void UpdateRotation()
	{
		float3 target = GlobalTargetDirection;
		target = base.Slot.Parent.GlobalDirectionToLocal(in target);
		floatQ rotation = LocalRotation.Value;
		float3 current = rotation * LocalDirection.Value;
		_rotation.Target.Value = floatQ.FromToRotation(in current, in target) * rotation;
	}
}
