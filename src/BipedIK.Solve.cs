using Elements.Core;
using StrikePose;

namespace FenrefenEngine;

public partial class BipedIK
{
	/// <summary>
	/// Builds the solver's skeleton from the bones that are set up: each gets its initial pose (this
	/// slot's space) as its rest pose, the others are left out of the solve.
	/// </summary>
	private void Rebuild()
	{
		_config = new BipedConfig();
		_config.Head = RestPose(Head);
		_config.Neck = RestPose(Neck);
		// The Spine list runs hips first, the solver's spine from the top down: the same mirror as
		// AssignMappedBones, invalid entries taking no index.
		int index = 0;
		foreach (ChainBone bone in Spine)
		{
			if (bone.IsValid && index < Biped.SPINE_BONE_COUNT)
			{
				_config.Spine[Biped.SPINE_BONE_COUNT - (index++) - 1] = RestPose(bone);
			}
		}
		_config.LeftShoulder = RestPose(LeftShoulder);
		_config.LeftUpperArm = RestPose(LeftUpperArm);
		_config.LeftLowerArm = RestPose(LeftLowerArm);
		_config.LeftHand = RestPose(LeftHand);
		_config.RightShoulder = RestPose(RightShoulder);
		_config.RightUpperArm = RestPose(RightUpperArm);
		_config.RightLowerArm = RestPose(RightLowerArm);
		_config.RightHand = RestPose(RightHand);
		_config.LeftUpperLeg = RestPose(LeftUpperLeg);
		_config.LeftLowerLeg = RestPose(LeftLowerLeg);
		_config.LeftFoot = RestPose(LeftFoot);
		_config.RightUpperLeg = RestPose(RightUpperLeg);
		_config.RightLowerLeg = RestPose(RightLowerLeg);
		_config.RightFoot = RestPose(RightFoot);
		_biped.Rebuild(_config);
		AssignMappedBones();
		// Bones left out of the skeleton are not written back.
		foreach (ChainBone bone in AllBones)
		{
			if (!bone.IsValid)
			{
				bone.MappedBone = null;
			}
		}
		_structureDirty = false;
	}

	private static Pose? RestPose(ChainBone bone)
	{
		if (!bone.IsValid)
		{
			return null;
		}
		return new Pose(bone.InitialPosition.Value, bone.InitialRotation.Value);
	}

	/// <summary>
	/// Writes the solved pose to the bones, blended from their initial pose by Weight; nothing is
	/// written at zero weight.
	/// </summary>
	private void WriteBackResults()
	{
		float weight = MathX.Clamp01(Weight.Value);
		if (weight <= 0f)
		{
			return;
		}
		foreach (ChainBone bone in AllBones)
		{
			if (bone.MappedBone == null)
			{
				continue;
			}
			if (weight < 1f)
			{
				float3 initialPosition = bone.InitialPosition.Value;
				floatQ initialRotation = bone.InitialRotation.Value;
				bone.MappedBone.Position = MathX.Lerp(initialPosition, bone.MappedBone.Position, weight);
				bone.MappedBone.Rotation = MathX.Slerp(initialRotation, bone.MappedBone.Rotation, weight);
			}
			bone.WriteBackResult();
		}
	}
}
