// Replacement for StrikePose's Bone: one joint of a bone chain, with the pose the solver starts from and the
// pose it solved.
using Elements.Core;

namespace StrikePose;

/// <summary>
/// A joint. Position and Rotation are in the chain's space: set them before BoneChain.Rebuild to give the
/// rest pose, read them after a solve for the result.
/// </summary>
public class Bone
{
	private Bone _parent;

	internal float3 restPosition;

	internal floatQ restRotation = floatQ.Identity;

	/// <summary>Set while a solve has placed the bone itself; bones left unset follow their parent.</summary>
	internal bool solved;

	public BoneChain Chain { get; }

	public float3 Position { get; set; }

	public floatQ Rotation { get; set; } = floatQ.Identity;

	public Bone Parent
	{
		get => _parent;
		set
		{
			if (value == _parent)
			{
				return;
			}
			_parent = value;
			Chain.MarkDirty();
		}
	}

	internal Bone(BoneChain chain)
	{
		Chain = chain;
	}

	internal void SetPose(in float3 position, in floatQ rotation)
	{
		Position = position;
		Rotation = rotation;
		solved = true;
	}

	internal void ResetToRest()
	{
		Position = restPosition;
		Rotation = restRotation;
		solved = false;
	}
}

/// <summary>
/// A target for a bone: where it should reach and how it should be turned.
/// </summary>
public class Effector
{
	public Bone Bone { get; }

	public float3 TargetPosition { get; set; }

	public floatQ TargetRotation { get; set; } = floatQ.Identity;

	internal Effector(Bone bone)
	{
		Bone = bone;
	}
}
