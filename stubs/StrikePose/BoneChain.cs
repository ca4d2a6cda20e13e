// Replacement for StrikePose's BoneChain: a hierarchy of bones with its rest pose and effectors, and the
// forward kinematics that carry unsolved bones along with their parents.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace StrikePose;

public class BoneChain
{
	private readonly List<Bone> _bones = new List<Bone>();

	private readonly List<Bone> _ordered = new List<Bone>();

	private bool _dirty = true;

	public IReadOnlyList<Bone> Bones => _bones;

	/// <summary>False after the hierarchy changed, until Rebuild.</summary>
	internal bool IsBuilt => !_dirty;

	public Bone AddBone()
	{
		Bone bone = new Bone(this);
		_bones.Add(bone);
		_dirty = true;
		return bone;
	}

	public Effector AddEffector(Bone bone)
	{
		if (bone == null || bone.Chain != this)
		{
			throw new ArgumentException("The effector's bone must belong to this chain", nameof(bone));
		}
		return new Effector(bone)
		{
			TargetPosition = bone.Position,
			TargetRotation = bone.Rotation
		};
	}

	internal void MarkDirty() => _dirty = true;

	/// <summary>
	/// Takes each bone's current Position and Rotation as its rest pose and orders the bones parents
	/// first. Throws when the parents form a loop.
	/// </summary>
	public void Rebuild()
	{
		_ordered.Clear();
		HashSet<Bone> placed = new HashSet<Bone>();
		foreach (Bone bone in _bones)
		{
			Place(bone, placed, new HashSet<Bone>());
		}
		foreach (Bone bone in _bones)
		{
			bone.restPosition = bone.Position;
			bone.restRotation = bone.Rotation;
			bone.solved = false;
		}
		_dirty = false;
	}

	private void Place(Bone bone, HashSet<Bone> placed, HashSet<Bone> visiting)
	{
		if (placed.Contains(bone))
		{
			return;
		}
		if (!visiting.Add(bone))
		{
			throw new InvalidOperationException("The bone parents form a loop");
		}
		if (bone.Parent != null)
		{
			Place(bone.Parent, placed, visiting);
		}
		placed.Add(bone);
		_ordered.Add(bone);
	}

	/// <summary>Puts every bone back in its rest pose.</summary>
	internal void ResetToRest()
	{
		foreach (Bone bone in _bones)
		{
			bone.ResetToRest();
		}
	}

	/// <summary>
	/// Moves every bone no solve has placed along with its parent: it keeps the offset and turn it has
	/// from its parent in the rest pose.
	/// </summary>
	internal void ApplyForwardKinematics()
	{
		foreach (Bone bone in _ordered)
		{
			Bone parent = bone.Parent;
			if (bone.solved || parent == null)
			{
				continue;
			}
			floatQ delta = parent.Rotation * parent.restRotation.Inverted;
			bone.Position = parent.Position + delta * (bone.restPosition - parent.restPosition);
			bone.Rotation = delta * bone.restRotation;
		}
	}
}
