// Replacement for StrikePose's TrigonometricSolver: the analytic (law of cosines) two-bone IK for a
// base-mid-end chain such as an arm or a leg.
using System;
using Elements.Core;

namespace StrikePose;

public static class TrigonometricSolver
{
	private const float MIN_LENGTH = 1e-5f;

	/// <summary>
	/// Checks that mid is the child of baseBone and end the child of mid, and measures the two bone
	/// lengths from their current positions. False (lengths untouched) when the chain is not so, or a
	/// length is zero.
	/// </summary>
	public static bool ValidateChainAndComputeLengths(Bone baseBone, Bone mid, Bone end, ref float baseLength, ref float midLength)
	{
		if (baseBone == null || mid == null || end == null || mid.Parent != baseBone || end.Parent != mid)
		{
			return false;
		}
		float a = (mid.Position - baseBone.Position).Magnitude;
		float b = (end.Position - mid.Position).Magnitude;
		if (!(a > MIN_LENGTH) || !(b > MIN_LENGTH))
		{
			return false;
		}
		baseLength = a;
		midLength = b;
		return true;
	}

	/// <summary>
	/// Bends the chain from its rest pose so the end reaches the effector's target (as near as the lengths
	/// allow) and takes its rotation. The base stays where it is. The joint bends toward bendTarget when
	/// given, else the way it is bent at rest. Bones below the end follow through the chain's forward
	/// kinematics. Returns the place the end reached.
	/// </summary>
	public static float3 Solve(Bone baseBone, Bone mid, Bone end, float baseLength, float midLength, Effector effector, float3? bendTarget)
	{
		baseBone.ResetToRest();
		mid.ResetToRest();
		end.ResetToRest();
		float3 reached = Solve(baseBone, mid, end, baseLength, midLength, effector.TargetPosition, effector.TargetRotation, bendTarget);
		baseBone.Chain.ApplyForwardKinematics();
		return reached;
	}

	internal static float3 Solve(Bone baseBone, Bone mid, Bone end, float baseLength, float midLength, in float3 targetPosition,
		in floatQ targetRotation, float3? bendTarget)
	{
		float3 a = baseBone.Position;
		float3 restA = baseBone.restPosition;
		float3 restB = mid.restPosition;
		float3 restC = end.restPosition;
		// The rest pose of this limb as its parent moved it, so the bend hint and the frames below start
		// from where the limb is now rather than where it was at rest.
		floatQ carry = baseBone.Rotation * baseBone.restRotation.Inverted;
		float3 restLine = carry * (restC - restA);
		float3 restBend = BendDirection(carry * (restB - restA), restLine);

		float3 toTarget = targetPosition - a;
		float distance = toTarget.Magnitude;
		float3 direction = distance > MIN_LENGTH ? toTarget / distance : restLine.Normalized;
		float reach = baseLength + midLength;
		distance = MathX.Clamp(distance, MathF.Abs(baseLength - midLength) + MIN_LENGTH, reach - MIN_LENGTH);

		float3 bend = bendTarget.HasValue ? BendDirection(bendTarget.Value - a, direction) : float3.Zero;
		if (bend == float3.Zero)
		{
			// Without a hint the limb keeps the side it bends to at rest, turned with the base-end line.
			bend = BendDirection(floatQ.FromToRotation(restLine, direction) * restBend, direction);
		}
		if (bend == float3.Zero)
		{
			bend = BendDirection(MathF.Abs(direction.y) < 0.9f ? float3.Up : float3.Forward, direction);
		}

		float cos = MathX.Clamp((baseLength * baseLength + distance * distance - midLength * midLength) / (2f * baseLength * distance), -1f, 1f);
		float sin = MathF.Sqrt(1f - cos * cos);
		float3 b = a + direction * (baseLength * cos) + bend * (baseLength * sin);
		float3 c = a + direction * distance;

		// A limb straight at rest has no bend side of its own: the side chosen now, turned back onto the rest
		// line, stands in for it, so the bones turn without a twist.
		float3 restBendOrFallback = restBend == float3.Zero ? BendDirection(floatQ.FromToRotation(direction, restLine) * bend, restLine) : restBend;
		floatQ baseTurn = Frame(b - a, bend) * Frame(carry * (restB - restA), restBendOrFallback).Inverted;
		floatQ midTurn = Frame(c - b, bend) * Frame(carry * (restC - restB), restBendOrFallback).Inverted;
		baseBone.SetPose(a, baseTurn * carry * baseBone.restRotation);
		mid.SetPose(b, midTurn * carry * mid.restRotation);
		end.SetPose(c, targetRotation);
		return c;
	}

	/// <summary>The part of v square to the line, as a unit vector (zero when v lies on the line).</summary>
	internal static float3 BendDirection(in float3 v, in float3 line)
	{
		float3 l = line.Normalized;
		float3 perpendicular = v - l * MathX.Dot(v, l);
		return perpendicular.SqrMagnitude > 1e-10f ? perpendicular.Normalized : float3.Zero;
	}

	private static floatQ Frame(in float3 forward, in float3 up) => floatQ.LookRotation(forward, up);
}
