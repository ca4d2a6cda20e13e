/*
 * Gives a grabber's alignment pose through out parameters alongside a boolean success flag.
 */
using Elements.Core;

namespace FenrefenEngine;

public interface IGrabAlignable
{
	bool GetGrabAlignmentPose(Grabber grabber, out float3 alignedPosition, out floatQ alignedRotation, out float3 alignedScale);
}
