/*
 * Holds per-character state for a BepuPhysics character controller: the goal movement and jump
 * request, force, slope and step-up limits, support and traction results, and handles to the body
 * and its motion constraint.
 */
using System.Numerics;
using BepuPhysics;
using BepuPhysics.Collidables;
using BepuUtilities;

namespace FenrefenEngine;

public struct CharacterControllerData
{
	public Vector3 ViewDirection;
	public Vector2 TargetDirection;
	public float TargetSpeed;
	public float StepUpHeight;
	public float StepUpCheckDistance;
	public float EdgeDetectionDepth;
	public bool TryJump;
	public bool ClearSupport;
	public BodyHandle BodyHandle;
	public Vector3 LocalUp;
	public float JumpVelocity;
	public float MaximumHorizontalForce;
	public float MaximumVerticalForce;
	public float CosMaximumSupportSlope;
	public float CosMaximumTractionSlope;
	public float MinimumSupportDepth;
	public float MinimumSupportContinuationDepth;
	public bool Supported;
	public bool Traction;
	public bool SteppingUp;
	public CollidableReference Support;
	public ConstraintHandle MotionConstraintHandle;
	public CollidableReference LastJump;
	public float DebugVisualDuration;
}

/// <summary>
/// Uses Bepu's wide layout: Vector2Wide and Vector&lt;float&gt; hold one lane per bundled
/// constraint.
/// </summary>
public struct CharacterMotionAccumulatedImpulse
{
	public Vector2Wide Horizontal;
	public Vector<float> Vertical;
}
