using Elements.Core;

namespace FenrefenEngine;

public partial class Grabber
{
	/// <summary>
	/// Runs for the user the grabber is updated for. Objects that went away are dropped from the
	/// held list; while this grabber is the scale reference of a two-handed grab, the other
	/// grabber's holder is scaled by how the distance between the two holders changed since the
	/// grab (holding the scale that was there at the start). The scaling ends when the other
	/// grabber no longer holds scalable objects.
	/// </summary>
	public void Update()
	{
		CleanupGrabbed();
		Grabber reference = _scaleReference.Target;
		if (reference == null)
		{
			return;
		}
		if (reference.IsRemoved || !reference.IsHoldingObjects || !reference.CanScaleHeldObjects)
		{
			_scaleReference.Target = null;
			return;
		}
		Slot holder = HolderSlot;
		Slot referenceHolder = reference.HolderSlot;
		if (holder == null || referenceHolder == null || _baseDistance.Value <= 0f)
		{
			return;
		}
		float3 holderPosition = holder.GlobalPosition;
		float3 referencePosition = referenceHolder.GlobalPosition;
		float distance = MathX.Distance(in holderPosition, in referencePosition);
		float ratio = distance / _baseDistance.Value;
		if (float.IsNaN(ratio) || float.IsInfinity(ratio) || ratio <= 0f)
		{
			return;
		}
		referenceHolder.LocalScale = _baseScale.Value * ratio;
	}
}
