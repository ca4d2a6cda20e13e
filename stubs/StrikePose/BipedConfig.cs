// Replacement for StrikePose's BipedConfig: the skeleton a Biped is built from (the rest pose of each bone
// the avatar has) and the settings of its solve.
namespace StrikePose;

/// <summary>
/// Rest poses are in the solver's space; a bone left null is one the avatar lacks. Spine entries run from
/// the top (index 0, under the neck) down to the hips (index Biped.SPINE_BONE_COUNT - 1).
/// </summary>
public class BipedConfig
{
	public Pose? Head;

	public Pose? Neck;

	public readonly Pose?[] Spine = new Pose?[Biped.SPINE_BONE_COUNT];

	public Pose? LeftShoulder;

	public Pose? LeftUpperArm;

	public Pose? LeftLowerArm;

	public Pose? LeftHand;

	public Pose? RightShoulder;

	public Pose? RightUpperArm;

	public Pose? RightLowerArm;

	public Pose? RightHand;

	public Pose? LeftUpperLeg;

	public Pose? LeftLowerLeg;

	public Pose? LeftFoot;

	public Pose? RightUpperLeg;

	public Pose? RightLowerLeg;

	public Pose? RightFoot;

	/// <summary>Share (0..1) of the turn toward the hand target that a shoulder takes.</summary>
	public float ShoulderRotationWeight = 0.3f;

	/// <summary>Share (0..1) of the head's sideways move the hips follow when they have no target.</summary>
	public float HipsFollowHead = 0.5f;

	/// <summary>Passes of the spine solve.</summary>
	public int SpineIterations = 8;
}
