// Stand-in for the Leap Motion client's tracking data: frames, hands, fingers, bones and the
// vector and quaternion types they are given in (millimetres, the sensor's axes).
using System.Collections.Generic;

namespace Leap;

public class Frame
{
	public List<Hand> Hands { get; } = new List<Hand>();
}

public class Hand
{
	/// <summary>
	/// Stays the same while the hand is tracked without interruption.
	/// </summary>
	public int Id { get; set; }

	public bool IsLeft { get; set; }

	/// <summary>
	/// 0 to 1, how well the hand data fits a real hand.
	/// </summary>
	public float Confidence { get; set; }

	public List<Finger> Fingers { get; } = new List<Finger>();
}

public class Finger
{
	/// <summary>
	/// Metacarpal, proximal, intermediate and distal, from the wrist out.
	/// </summary>
	public Bone[] bones = new Bone[4];

	public Vector TipPosition { get; set; }

	public float Width { get; set; }
}

public class Bone
{
	public enum BoneType
	{
		TYPE_INVALID = -1,
		TYPE_METACARPAL,
		TYPE_PROXIMAL,
		TYPE_INTERMEDIATE,
		TYPE_DISTAL
	}

	public BoneType Type { get; set; }

	/// <summary>
	/// The joint at the wrist end of the bone.
	/// </summary>
	public Vector PrevJoint { get; set; }

	public LeapQuaternion Rotation { get; set; }

	public float Width { get; set; }
}

public struct Vector
{
	public float x;

	public float y;

	public float z;

	public Vector(float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}
}

public struct LeapQuaternion
{
	public float x;

	public float y;

	public float z;

	public float w;

	public LeapQuaternion(float x, float y, float z, float w)
	{
		this.x = x;
		this.y = y;
		this.z = z;
		this.w = w;
	}
}
