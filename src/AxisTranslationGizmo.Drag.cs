using Elements.Core;

namespace FenrefenEngine;

public partial class AxisTranslationGizmo
{
	/// <summary>
	/// Moves the targets along the axis by as much as the dragged point moved along it: the point
	/// field in PointSpace, the value field by the distance (in the gizmo's space).
	/// </summary>
	protected override void OnInteractionUpdate(float3 point)
	{
		float3 movement = MathX.Project(point - LastInteractionPoint, LocalAxis);
		IField<float3> targetPoint = TargetPoint.Target;
		if (targetPoint != null)
		{
			targetPoint.Value += PointSpace.Space.GlobalVectorToLocal(Slot.LocalVectorToGlobal(in movement));
		}
		IField<float> targetValue = TargetValue.Target;
		if (targetValue != null)
		{
			targetValue.Value += MathX.Dot(movement, LocalAxis);
		}
	}
}
