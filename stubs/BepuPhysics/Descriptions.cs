// Stands in for the physics engine (BepuPhysics): the descriptions bodies and statics are created
// from.
using System.Numerics;
using BepuPhysics.Collidables;

namespace BepuPhysics;

/// <summary>
/// The shape of a body or static and how far ahead of touching its contacts start.
/// </summary>
public struct CollidableDescription
{
	public TypedIndex Shape;

	public float SpeculativeMargin;

	public CollidableDescription(TypedIndex shape, float speculativeMargin = 0.1f)
	{
		Shape = shape;
		SpeculativeMargin = speculativeMargin;
	}
}

/// <summary>
/// A body whose speed stays below SleepThreshold for MinimumTimestepCountUnderThreshold steps goes to
/// sleep; a negative threshold keeps it awake.
/// </summary>
public struct BodyActivityDescription
{
	public float SleepThreshold;

	public byte MinimumTimestepCountUnderThreshold;

	public BodyActivityDescription(float sleepThreshold, byte minimumTimestepCountUnderThreshold = 32)
	{
		SleepThreshold = sleepThreshold;
		MinimumTimestepCountUnderThreshold = minimumTimestepCountUnderThreshold;
	}
}

public struct BodyDescription
{
	public RigidPose Pose;

	public BodyVelocity Velocity;

	public BodyInertia LocalInertia;

	public CollidableDescription Collidable;

	public BodyActivityDescription Activity;

	public static BodyDescription CreateDynamic(RigidPose pose, BodyVelocity velocity, BodyInertia inertia, CollidableDescription collidable, BodyActivityDescription activity)
	{
		return new BodyDescription { Pose = pose, Velocity = velocity, LocalInertia = inertia, Collidable = collidable, Activity = activity };
	}

	public static BodyDescription CreateKinematic(RigidPose pose, BodyVelocity velocity, CollidableDescription collidable, BodyActivityDescription activity)
	{
		return new BodyDescription { Pose = pose, Velocity = velocity, LocalInertia = default, Collidable = collidable, Activity = activity };
	}

	/// <summary>
	/// A body with zero inverse mass and tensor is kinematic.
	/// </summary>
	public static bool IsKinematic(in BodyInertia inertia)
	{
		return inertia.InverseMass == 0f && inertia.InverseInertiaTensor.XX == 0f && inertia.InverseInertiaTensor.YX == 0f && inertia.InverseInertiaTensor.YY == 0f && inertia.InverseInertiaTensor.ZX == 0f && inertia.InverseInertiaTensor.ZY == 0f && inertia.InverseInertiaTensor.ZZ == 0f;
	}
}

public struct StaticDescription
{
	public RigidPose Pose;

	public CollidableDescription Collidable;

	public StaticDescription(RigidPose pose, CollidableDescription collidable)
	{
		Pose = pose;
		Collidable = collidable;
	}

	public StaticDescription(Vector3 position, Quaternion orientation, CollidableDescription collidable)
	{
		Pose = new RigidPose(position, orientation);
		Collidable = collidable;
	}
}
