/*
 * Pulls finger poses from another source on each update, converts them to a per-finger hierarchy,
 * applies a per-hand splay amount, and flattens them back into the processor's cached lists. The
 * tracking and metacarpal flags mirror the source, and with no source neither hand is tracked.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class FingerSplayModifier : FingerPoseProcessor
{
	public readonly SyncRef<IFingerPoseSourceComponent> Source;

	[Range(-25f, 40f, "0.00")]
	public readonly Sync<float> LeftSplayMagnitude;

	[Range(-25f, 40f, "0.00")]
	public readonly Sync<float> RightSplayMagnitude;

	protected override void UpdatePoses()
	{
		IFingerPoseSourceComponent target = Source.Target;
		if (target == null)
		{
			_isTrackingLeft = false;
			_isTrackingRight = false;
			_metacarpals = false;
		}
		else
		{
			_isTrackingLeft = target.AreFingersTracking(Chirality.Left);
			_isTrackingRight = target.AreFingersTracking(Chirality.Right);
			_metacarpals = target.TracksMetacarpals;
		}
		if (_isTrackingLeft)
		{
			// The Sync<float> converts implicitly to its current value for the float parameter.
			ComputeData(Chirality.Left, LeftSplayMagnitude, target);
		}
		if (_isTrackingRight)
		{
			ComputeData(Chirality.Right, RightSplayMagnitude, target);
		}
	}

	private void ComputeData(Chirality side, float splayMagnitude, IFingerPoseSource source)
	{
		GetData(side, out var positions, out var rotations);
		// Cleared because GetFingerData(Chirality) appends rather than replaces.
		positions.Clear();
		rotations.Clear();
		source.GetFingerData(side, positions, rotations);
		FingerPoseHelper.TransformPosesToHierarchy(positions, rotations);
		// Splay is applied between the two conversions, so it works on the hierarchical form of
		// the poses.
		FingerPoseHelper.ModifySplay(side, positions, rotations, splayMagnitude);
		FingerPoseHelper.TransformPosesToFlat(positions, rotations);
	}
}
