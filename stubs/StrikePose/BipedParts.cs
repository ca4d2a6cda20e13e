// Replacement for StrikePose's biped parts: the spine (hips to head), the arms and the legs of a Biped, each
// with the targets the caller sets and the targets the solver actually aimed at.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace StrikePose;

/// <summary>
/// Hips, the spine bones, neck and head. Spine bones are numbered from the top (0, under the neck) down to
/// the hips (SpineBoneCount - 1).
/// </summary>
public class BipedSpine
{
	private readonly Biped _biped;

	internal readonly BipedBone[] spine = new BipedBone[Biped.SPINE_BONE_COUNT];

	internal readonly BipedBone neck;

	internal readonly BipedBone head;

	public Pose TargetHeadPose { get; set; } = new Pose(float3.Zero, floatQ.Identity);

	/// <summary>Where the hips must be; when null the solver places them.</summary>
	public Pose? TargetHipsPose { get; set; }

	/// <summary>The head pose the last solve aimed at (the target brought within the spine's reach).</summary>
	public Pose InternalTargetHeadPose { get; private set; }

	/// <summary>The hips pose the last solve used; null when the skeleton has no hips.</summary>
	public Pose? InternalTargetHipsPose { get; private set; }

	public int SpineBoneCount => Biped.SPINE_BONE_COUNT;

	public Bone Head => head.Bone;

	public Bone Neck => neck.Bone;

	public Bone Hips => HipsBone.Bone;

	internal BipedBone HipsBone => spine[Biped.SPINE_BONE_COUNT - 1];

	internal BipedSpine(Biped biped)
	{
		_biped = biped;
		BipedBone parent = null;
		for (int i = Biped.SPINE_BONE_COUNT - 1; i >= 0; i--)
		{
			spine[i] = new BipedBone(biped.Chain, parent);
			parent = spine[i];
		}
		neck = new BipedBone(biped.Chain, spine[0]);
		head = new BipedBone(biped.Chain, neck);
	}

	public Bone GetSpineBone(int index) => spine[index].Bone;

	/// <summary>The bones of the column the avatar has, from the bottom up.</summary>
	internal List<BipedBone> Column()
	{
		List<BipedBone> column = new List<BipedBone>();
		for (int i = Biped.SPINE_BONE_COUNT - 1; i >= 0; i--)
		{
			if (spine[i].Present)
			{
				column.Add(spine[i]);
			}
		}
		if (neck.Present)
		{
			column.Add(neck);
		}
		if (head.Present)
		{
			column.Add(head);
		}
		return column;
	}

	internal void Solve(BipedConfig config, in float3 restUp, in float3 restForward)
	{
		InternalTargetHipsPose = null;
		InternalTargetHeadPose = TargetHeadPose;
		List<BipedBone> column = Column();
		if (column.Count == 0)
		{
			return;
		}
		Pose headTarget = TargetHeadPose;
		BipedBone root = column[0];
		Bone rootBone = root.Bone;
		if (root == head)
		{
			rootBone.SetPose(headTarget.position, headTarget.rotation);
			return;
		}
		BipedBone tip = column[column.Count - 1];
		floatQ bodyTurn = floatQ.LookRotation(_biped.SolveForward, _biped.SolveUp) * floatQ.LookRotation(restForward, restUp).Inverted;

		Pose hips;
		if (TargetHipsPose.HasValue && root == HipsBone)
		{
			hips = TargetHipsPose.Value;
		}
		else
		{
			// The body turned as a whole but not bent: the hips follow the head up and down fully and
			// sideways by HipsFollowHead, and the spine bends for the rest.
			float3 unbentTip = rootBone.restPosition + bodyTurn * (tip.Bone.restPosition - rootBone.restPosition);
			float3 offset = headTarget.position - unbentTip;
			float3 vertical = _biped.SolveUp * MathX.Dot(offset, _biped.SolveUp);
			hips = new Pose(rootBone.restPosition + vertical + (offset - vertical) * MathX.Clamp01(config.HipsFollowHead), bodyTurn * rootBone.restRotation);
		}
		if (root == HipsBone)
		{
			InternalTargetHipsPose = hips;
		}
		rootBone.SetPose(hips.position, hips.rotation);

		int n = column.Count;
		float[] lengths = new float[n - 1];
		float3[] points = new float3[n];
		floatQ hipsTurn = hips.rotation * rootBone.restRotation.Inverted;
		float total = 0f;
		for (int i = 0; i < n; i++)
		{
			points[i] = hips.position + hipsTurn * (column[i].Bone.restPosition - rootBone.restPosition);
			if (i > 0)
			{
				lengths[i - 1] = (column[i].Bone.restPosition - column[i - 1].Bone.restPosition).Magnitude;
				total += lengths[i - 1];
			}
		}
		float3 target = headTarget.position;
		float3 fromRoot = target - hips.position;
		if (fromRoot.Magnitude > total)
		{
			target = hips.position + fromRoot.Normalized * total;
		}
		InternalTargetHeadPose = new Pose(target, headTarget.rotation);

		// FABRIK: pull the tip to the target, then the root back to the hips, keeping bone lengths.
		for (int iteration = 0; iteration < Math.Max(1, config.SpineIterations); iteration++)
		{
			points[n - 1] = target;
			for (int i = n - 2; i >= 0; i--)
			{
				points[i] = points[i + 1] + Toward(points[i] - points[i + 1], column[i].Bone.restPosition - column[i + 1].Bone.restPosition) * lengths[i];
			}
			points[0] = hips.position;
			for (int i = 1; i < n; i++)
			{
				points[i] = points[i - 1] + Toward(points[i] - points[i - 1], column[i].Bone.restPosition - column[i - 1].Bone.restPosition) * lengths[i - 1];
			}
		}

		// Each bone turns onto its new direction; the twist goes from the hips' to the head's, step by step.
		floatQ headTurn = headTarget.rotation * tip.Bone.restRotation.Inverted;
		float3 hipsForward = hipsTurn * restForward;
		float3 headForward = headTurn * restForward;
		for (int i = 1; i < n - 1; i++)
		{
			Bone bone = column[i].Bone;
			float3 restDirection = column[i + 1].Bone.restPosition - bone.restPosition;
			float3 reference = MathX.Slerp(hipsForward, headForward, (float)i / (n - 1));
			floatQ turn = floatQ.LookRotation(points[i + 1] - points[i], reference) * floatQ.LookRotation(restDirection, restForward).Inverted;
			bone.SetPose(points[i], turn * bone.restRotation);
		}
		tip.Bone.SetPose(points[n - 1], tip == head ? headTarget.rotation : headTurn * tip.Bone.restRotation);
	}

	private static float3 Toward(in float3 direction, in float3 fallback)
	{
		float3 d = direction.Normalized;
		return d == float3.Zero ? fallback.Normalized : d;
	}
}

/// <summary>Shoulder, upper arm, lower arm and hand.</summary>
public class BipedArm
{
	private readonly Biped _biped;

	internal readonly BipedBone shoulder;

	internal readonly BipedBone upperArm;

	internal readonly BipedBone lowerArm;

	internal readonly BipedBone hand;

	public Pose TargetHandPose { get; set; } = new Pose(float3.Zero, floatQ.Identity);

	/// <summary>The hand pose the last solve aimed at (the target brought within the arm's reach).</summary>
	public Pose InternalTargetHandPose { get; private set; }

	public Bone Shoulder => shoulder.Bone;

	public Bone UpperArm => upperArm.Bone;

	public Bone LowerArm => lowerArm.Bone;

	public Bone Hand => hand.Bone;

	internal BipedArm(Biped biped, BipedBone chest)
	{
		_biped = biped;
		shoulder = new BipedBone(biped.Chain, chest);
		upperArm = new BipedBone(biped.Chain, shoulder);
		lowerArm = new BipedBone(biped.Chain, upperArm);
		hand = new BipedBone(biped.Chain, lowerArm);
	}

	internal void Setup(Pose? shoulderPose, Pose? upperPose, Pose? lowerPose, Pose? handPose)
	{
		shoulder.Setup(shoulderPose);
		upperArm.Setup(upperPose);
		lowerArm.Setup(lowerPose);
		hand.Setup(handPose);
	}

	internal void Solve(BipedConfig config)
	{
		InternalTargetHandPose = TargetHandPose;
		if (!upperArm.Present || !lowerArm.Present || !hand.Present)
		{
			return;
		}
		Pose target = TargetHandPose;
		Bone upper = upperArm.Bone;
		Bone lower = lowerArm.Bone;
		float upperLength = (lower.restPosition - upper.restPosition).Magnitude;
		float lowerLength = (hand.Bone.restPosition - lower.restPosition).Magnitude;
		if (!(upperLength > 0f) || !(lowerLength > 0f))
		{
			return;
		}
		float3 elbow = lower.Position;
		if (shoulder.Present)
		{
			// The shoulder takes a share of the turn toward the hand, and carries the arm with it.
			Bone s = shoulder.Bone;
			floatQ turn = MathX.Slerp(floatQ.Identity, floatQ.FromToRotation(upper.Position - s.Position, target.position - s.Position),
				MathX.Clamp01(config.ShoulderRotationWeight));
			s.SetPose(s.Position, turn * s.Rotation);
			upper.Position = s.Position + turn * (upper.Position - s.Position);
			upper.Rotation = turn * upper.Rotation;
			elbow = s.Position + turn * (elbow - s.Position);
		}
		// Elbows bend down and back.
		float3 bendHint = elbow - (_biped.SolveUp + _biped.SolveForward * 0.5f) * upperLength;
		float3 reached = TrigonometricSolver.Solve(upper, lower, hand.Bone, upperLength, lowerLength, target.position, target.rotation, bendHint);
		InternalTargetHandPose = new Pose(reached, target.rotation);
	}
}

/// <summary>Upper leg, lower leg and foot.</summary>
public class BipedLeg
{
	private readonly Biped _biped;

	internal readonly BipedBone upperLeg;

	internal readonly BipedBone lowerLeg;

	internal readonly BipedBone foot;

	public Pose TargetFootPose { get; set; } = new Pose(float3.Zero, floatQ.Identity);

	/// <summary>The foot pose the last solve aimed at (the target brought within the leg's reach).</summary>
	public Pose InternalTargetFootPose { get; private set; }

	public Bone UpperLeg => upperLeg.Bone;

	public Bone LowerLeg => lowerLeg.Bone;

	public Bone Foot => foot.Bone;

	internal BipedLeg(Biped biped, BipedBone hips)
	{
		_biped = biped;
		upperLeg = new BipedBone(biped.Chain, hips);
		lowerLeg = new BipedBone(biped.Chain, upperLeg);
		foot = new BipedBone(biped.Chain, lowerLeg);
	}

	internal void Setup(Pose? upperPose, Pose? lowerPose, Pose? footPose)
	{
		upperLeg.Setup(upperPose);
		lowerLeg.Setup(lowerPose);
		foot.Setup(footPose);
	}

	internal void Solve()
	{
		InternalTargetFootPose = TargetFootPose;
		if (!upperLeg.Present || !lowerLeg.Present || !foot.Present)
		{
			return;
		}
		Bone upper = upperLeg.Bone;
		Bone lower = lowerLeg.Bone;
		float upperLength = (lower.restPosition - upper.restPosition).Magnitude;
		float lowerLength = (foot.Bone.restPosition - lower.restPosition).Magnitude;
		if (!(upperLength > 0f) || !(lowerLength > 0f))
		{
			return;
		}
		// Knees bend forward.
		float3 bendHint = lower.Position + _biped.SolveForward * upperLength;
		Pose target = TargetFootPose;
		float3 reached = TrigonometricSolver.Solve(upper, lower, foot.Bone, upperLength, lowerLength, target.position, target.rotation, bendHint);
		InternalTargetFootPose = new Pose(reached, target.rotation);
	}
}
