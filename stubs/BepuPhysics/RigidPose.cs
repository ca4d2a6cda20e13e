// Stands in for the physics engine (BepuPhysics): position and orientation of a body or static.
using System.Numerics;

namespace BepuPhysics;

public struct RigidPose
{
	public Vector3 Position;

	public Quaternion Orientation;

	public RigidPose(Vector3 position, Quaternion orientation)
	{
		Position = position;
		Orientation = orientation;
	}

	public RigidPose(Vector3 position)
	{
		Position = position;
		Orientation = Quaternion.Identity;
	}

	/// <summary>
	/// Maps a point from the pose's local space to world space.
	/// </summary>
	public static Vector3 Transform(in Vector3 local, in RigidPose pose) => pose.Position + Vector3.Transform(local, pose.Orientation);

	/// <summary>
	/// Combines a child's local pose with its parent's pose.
	/// </summary>
	public static RigidPose Multiply(in RigidPose local, in RigidPose parent)
	{
		return new RigidPose(Transform(local.Position, parent), Quaternion.Normalize(Quaternion.Concatenate(local.Orientation, parent.Orientation)));
	}
}
