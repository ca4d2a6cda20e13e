// Replacement for StrikePose's Biped: full body IK for a humanoid skeleton. The hips follow their target
// (or the head), the spine bends so the head reaches its target, and arms and legs are two-bone limbs
// reaching for the hands and feet.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace StrikePose;

public class Biped
{
	public const int SPINE_BONE_COUNT = 4;

	private BipedConfig _config = new BipedConfig();

	private float3 _restUp = float3.Up;

	private float3 _restForward = float3.Forward;

	public BoneChain Chain { get; } = new BoneChain();

	public BipedSpine Spine { get; }

	public BipedArm LeftArm { get; }

	public BipedArm RightArm { get; }

	public BipedLeg LeftLeg { get; }

	public BipedLeg RightLeg { get; }

	/// <summary>The body's up direction found by the last solve.</summary>
	public float3 SolveUp { get; private set; } = float3.Up;

	/// <summary>The body's forward direction found by the last solve.</summary>
	public float3 SolveForward { get; private set; } = float3.Forward;

	/// <summary>Mean place of the targets the last solve reached for.</summary>
	public float3 SolveEffectorCenter { get; private set; }

	/// <summary>Mean place of the same bones in the rest pose.</summary>
	public float3 SolveSkeletonCenter { get; private set; }

	public Biped()
	{
		Spine = new BipedSpine(this);
		LeftArm = new BipedArm(this, Spine.spine[0]);
		RightArm = new BipedArm(this, Spine.spine[0]);
		LeftLeg = new BipedLeg(this, Spine.HipsBone);
		RightLeg = new BipedLeg(this, Spine.HipsBone);
	}

	/// <summary>
	/// Builds the skeleton from the config: each bone the config has gets its rest pose and joins the
	/// solve, hung from the nearest bone above it that the avatar has; the others are left out.
	/// </summary>
	public void Rebuild(BipedConfig config)
	{
		_config = config ?? throw new ArgumentNullException(nameof(config));
		// Parents first: the hips are the last spine entry.
		for (int i = SPINE_BONE_COUNT - 1; i >= 0; i--)
		{
			Spine.spine[i].Setup(config.Spine[i]);
		}
		Spine.neck.Setup(config.Neck);
		Spine.head.Setup(config.Head);
		LeftArm.Setup(config.LeftShoulder, config.LeftUpperArm, config.LeftLowerArm, config.LeftHand);
		RightArm.Setup(config.RightShoulder, config.RightUpperArm, config.RightLowerArm, config.RightHand);
		LeftLeg.Setup(config.LeftUpperLeg, config.LeftLowerLeg, config.LeftFoot);
		RightLeg.Setup(config.RightUpperLeg, config.RightLowerLeg, config.RightFoot);
		Chain.Rebuild();

		List<BipedBone> column = Spine.Column();
		_restUp = column.Count >= 2 ? (column[column.Count - 1].Bone.restPosition - column[0].Bone.restPosition).Normalized : float3.Up;
		if (_restUp == float3.Zero)
		{
			_restUp = float3.Up;
		}
		// Right to left across the shoulders (or hips), crossed with up, faces forward.
		float3 across = float3.Zero;
		if (RightArm.upperArm.Present && LeftArm.upperArm.Present)
		{
			across = RightArm.upperArm.Bone.restPosition - LeftArm.upperArm.Bone.restPosition;
		}
		else if (RightLeg.upperLeg.Present && LeftLeg.upperLeg.Present)
		{
			across = RightLeg.upperLeg.Bone.restPosition - LeftLeg.upperLeg.Bone.restPosition;
		}
		float3 forward = TrigonometricSolver.BendDirection(MathX.Cross(across, _restUp), _restUp);
		_restForward = forward == float3.Zero ? TrigonometricSolver.BendDirection(float3.Forward, _restUp) : forward;
		if (_restForward == float3.Zero)
		{
			_restForward = float3.Forward;
		}
	}

	/// <summary>Solves the whole body from the rest pose toward the targets.</summary>
	public void Solve()
	{
		if (!Chain.IsBuilt)
		{
			Chain.Rebuild();
		}
		Chain.ResetToRest();
		UpdateFrame();
		Spine.Solve(_config, _restUp, _restForward);
		Chain.ApplyForwardKinematics();
		LeftArm.Solve(_config);
		RightArm.Solve(_config);
		LeftLeg.Solve();
		RightLeg.Solve();
		Chain.ApplyForwardKinematics();
	}

	private void UpdateFrame()
	{
		float3 effectors = float3.Zero;
		float3 skeleton = float3.Zero;
		int count = 0;
		void Add(BipedBone bone, in float3 target)
		{
			if (bone.Present)
			{
				effectors += target;
				skeleton += bone.Bone.restPosition;
				count++;
			}
		}
		Add(Spine.head, Spine.TargetHeadPose.position);
		if (Spine.TargetHipsPose.HasValue)
		{
			Add(Spine.HipsBone, Spine.TargetHipsPose.Value.position);
		}
		Add(LeftArm.hand, LeftArm.TargetHandPose.position);
		Add(RightArm.hand, RightArm.TargetHandPose.position);
		Add(LeftLeg.foot, LeftLeg.TargetFootPose.position);
		Add(RightLeg.foot, RightLeg.TargetFootPose.position);
		SolveEffectorCenter = count > 0 ? effectors / count : float3.Zero;
		SolveSkeletonCenter = count > 0 ? skeleton / count : float3.Zero;

		// Up runs from between the feet (or from the hips) to the head.
		float3 up = float3.Zero;
		float3 head = Spine.TargetHeadPose.position;
		if (LeftLeg.foot.Present && RightLeg.foot.Present)
		{
			up = head - (LeftLeg.TargetFootPose.position + RightLeg.TargetFootPose.position) * 0.5f;
		}
		else if (Spine.TargetHipsPose.HasValue)
		{
			up = head - Spine.TargetHipsPose.Value.position;
		}
		SolveUp = up.SqrMagnitude > 1e-8f ? up.Normalized : _restUp;

		// Forward is where the head faces, kept square to up.
		floatQ headTurn = Spine.head.Present ? Spine.TargetHeadPose.rotation * Spine.head.Bone.restRotation.Inverted : floatQ.Identity;
		float3 forward = TrigonometricSolver.BendDirection(headTurn * _restForward, SolveUp);
		SolveForward = forward == float3.Zero ? TrigonometricSolver.BendDirection(_restForward, SolveUp) : forward;
	}
}

/// <summary>One bone slot of the biped: the chain bone and whether the avatar has it.</summary>
internal class BipedBone
{
	private readonly BipedBone _templateParent;

	public readonly Bone Bone;

	public bool Present;

	public BipedBone(BoneChain chain, BipedBone templateParent)
	{
		Bone = chain.AddBone();
		_templateParent = templateParent;
	}

	public void Setup(Pose? rest)
	{
		Present = rest.HasValue;
		Bone.Position = rest?.position ?? float3.Zero;
		Bone.Rotation = rest?.rotation ?? floatQ.Identity;
		// Hung from the nearest bone above that the avatar has (set up before this one).
		BipedBone parent = _templateParent;
		while (parent != null && !parent.Present)
		{
			parent = parent._templateParent;
		}
		Bone.Parent = parent?.Bone ?? _templateParent?.Bone;
	}
}
