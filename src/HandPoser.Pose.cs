using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public partial class HandPoser
{
	public partial class FingerSegment
	{
		/// <summary>
		/// Stores the bone's rotation relative to the pose convention: a segment pointing from its
		/// joint toward the next segment, its up being the back of the hand. Posing then puts that
		/// convention frame where the pose says and the bone keeps its own axes on top.
		/// </summary>
		public void ComputeCoordinateCompensation(Slot handRoot, float3 handForward, float3 handUp, float3 handRight, bool isThumb, bool isLeft)
		{
			Slot bone = Root.Target;
			if (bone == null)
			{
				CoordinateCompensation.Value = floatQ.Identity;
				return;
			}
			Slot next = GetNeighborSegment(upwards: false);
			Slot previous = GetNeighborSegment(upwards: true);
			float3 forward = next != null ? next.GlobalPosition - bone.GlobalPosition : (previous != null ? bone.GlobalPosition - previous.GlobalPosition : handRoot.LocalDirectionToGlobal(handForward));
			// The thumb lies along the side of the hand, so its convention takes the side of the
			// hand facing away from the fingers as up.
			float3 up = handRoot.LocalDirectionToGlobal(isThumb ? (isLeft ? handRight : -handRight) : handUp);
			floatQ convention = floatQ.LookRotation(forward.Normalized, up.Normalized);
			CoordinateCompensation.Value = convention.Inverted * bone.GlobalRotation;
		}

		/// <summary>
		/// Turns the bone so its convention frame has the rotation given in the hand's frame.
		/// </summary>
		internal void Pose(in floatQ handFrame, in floatQ rotation)
		{
			Slot bone = Root.Target;
			if (bone == null || RotationDrive.Target == null)
			{
				return;
			}
			floatQ global = handFrame * rotation * CoordinateCompensation.Value;
			RotationDrive.Target.Value = bone.Parent?.GlobalRotationToLocal(global) ?? global;
		}

		internal void Restore()
		{
			if (RotationDrive.Target != null)
			{
				RotationDrive.Target.Value = OriginalRotation.Value;
			}
		}
	}

	/// <summary>
	/// The hand's frame in the world: its forward and up axes (in the hand root's space) turned into
	/// a rotation.
	/// </summary>
	private floatQ HandFrame => CurrentHandRoot.LocalRotationToGlobal(floatQ.LookRotation(HandForward.Value, HandUp.Value));

	/// <summary>
	/// Recomputes every segment's compensation from the current (rest) pose of the bones. Hand axes
	/// that are not set yet are taken from the fingers: forward toward the middle of the proximal
	/// joints, right across them from the hand's leftmost finger to its rightmost.
	/// </summary>
	public void ComputeCoordinateCompensation()
	{
		Slot handRoot = CurrentHandRoot;
		if (HandForward.Value == float3.Zero)
		{
			Slot left = LeftMostFinger?.Proximal.Root.Target;
			Slot right = RightMostFinger?.Proximal.Root.Target;
			if (left == null || right == null)
			{
				return;
			}
			float3 leftPoint = handRoot.GlobalPointToLocal(left.GlobalPosition);
			float3 rightPoint = handRoot.GlobalPointToLocal(right.GlobalPosition);
			float3 forward = ((leftPoint + rightPoint) * 0.5f).Normalized;
			float3 across = (rightPoint - leftPoint).Normalized;
			float3 up = MathX.Cross(forward, across).Normalized;
			HandForward.Value = forward;
			HandUp.Value = up;
			HandRight.Value = MathX.Cross(up, forward);
		}
		for (FingerType finger = FingerType.Thumb; finger <= FingerType.Pinky; finger++)
		{
			this[finger].ComputeCoordinateCompensation(handRoot, HandForward.Value, HandUp.Value, HandRight.Value, finger == FingerType.Thumb, Side.Value == Chirality.Left);
		}
	}

	/// <summary>
	/// Poses the assigned bones from the pose source every update, parents before children; while
	/// the source doesn't track this hand the bones go back to their rest rotations.
	/// </summary>
	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		IFingerPoseSource source = PoseSource.Target;
		bool tracking = source != null && source.AreFingersTracking(Side.Value) && HandForward.Value != float3.Zero;
		floatQ handFrame = tracking ? HandFrame : floatQ.Identity;
		for (FingerType finger = FingerType.Thumb; finger <= FingerType.Pinky; finger++)
		{
			for (FingerSegmentType segment = FingerSegmentType.Metacarpal; segment <= FingerSegmentType.Distal; segment++)
			{
				if (finger == FingerType.Thumb && segment == FingerSegmentType.Intermediate)
				{
					continue;
				}
				FingerSegment target = this[finger][segment];
				bool metacarpalKept = tracking && segment == FingerSegmentType.Metacarpal && (!PoseMetacarpals.Value || !source.TracksMetacarpals);
				if (!tracking || metacarpalKept || !source.TryGetFingerData(finger.ComposeFinger(segment, Side.Value), out float3 _, out floatQ rotation))
				{
					target.Restore();
					continue;
				}
				target.Pose(in handFrame, in rotation);
			}
		}
	}
}
