using Elements.Core;

namespace FenrefenEngine;

public partial class PositionDeltaDriver
{
	/// <summary>
	/// Drives Vector with the offset from Origin to Target, taken into VectorSpace (normalized when
	/// set). The relay references bring a change whenever either slot moves.
	/// </summary>
	protected override void OnChanges()
	{
		base.OnChanges();
		Slot origin = Origin.Target;
		Slot target = Target.Target;
		if (!Vector.IsLinkValid || origin == null || target == null)
		{
			return;
		}
		float3 delta = target.GlobalPosition - origin.GlobalPosition;
		Slot space = VectorSpace.Space;
		if (space != null)
		{
			delta = space.GlobalVectorToLocal(in delta);
		}
		Vector.Target.Value = Normalized.Value ? delta.Normalized : delta;
	}
}
