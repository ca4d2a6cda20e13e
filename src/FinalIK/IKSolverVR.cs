/*
 * Drives a full-body VR IK rig. References holds the 22 skeleton slots, and the Spine, two Arm and
 * two Leg parts each work on their own run of the shared VirtualBone array, found through the
 * offset given to Initialize. Each update with a positive IKPositionWeight rereads the slot
 * transforms and then calls Read, Solve, Write and WriteTransforms in that order. Write puts the
 * root pose at entry 0 of solvedPositions and solvedRotations, then lets each body part copy its
 * bones into the same 22-entry order used by References. Footstep and Locomotion hold stepping
 * state, and each part's additive offset fields are cleared by its ResetOffsets.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine.FinalIK;

public partial class IKSolverVR : IKSolver
{
	/// <summary>
	/// Names the points a position offset can target; heels are separate from feet, which matches
	/// the Leg's separate heelPositionOffset and footPositionOffset fields.
	/// </summary>
	[Serializable]
	public enum PositionOffset
	{
		Pelvis,
		Chest,
		Head,
		LeftHand,
		RightHand,
		LeftFoot,
		RightFoot,
		LeftHeel,
		RightHeel
	}

	/// <summary>
	/// Rotation offsets exist only for the three spine points, matching the Spine's pelvis, chest
	/// and head rotation offset fields.
	/// </summary>
	[Serializable]
	public enum RotationOffset
	{
		Pelvis,
		Chest,
		Head
	}

	/// <summary>
	/// Synced slot references for the humanoid bones. The int indexer and GetSyncMember use the
	/// same 0–21 order, with root at 0, and the solver's 22-entry solved arrays follow that order
	/// too.
	/// </summary>
	public class References : SyncObject
	{
		public readonly SyncRef<Slot> root;

		public readonly SyncRef<Slot> pelvis;

		public readonly SyncRef<Slot> spine;

		public readonly SyncRef<Slot> chest;

		public readonly SyncRef<Slot> neck;

		public readonly SyncRef<Slot> head;

		public readonly SyncRef<Slot> leftShoulder;

		public readonly SyncRef<Slot> leftUpperArm;

		public readonly SyncRef<Slot> leftForearm;

		public readonly SyncRef<Slot> leftHand;

		public readonly SyncRef<Slot> rightShoulder;

		public readonly SyncRef<Slot> rightUpperArm;

		public readonly SyncRef<Slot> rightForearm;

		public readonly SyncRef<Slot> rightHand;

		public readonly SyncRef<Slot> leftThigh;

		public readonly SyncRef<Slot> leftCalf;

		public readonly SyncRef<Slot> leftFoot;

		public readonly SyncRef<Slot> leftToes;

		public readonly SyncRef<Slot> rightThigh;

		public readonly SyncRef<Slot> rightCalf;

		public readonly SyncRef<Slot> rightFoot;

		public readonly SyncRef<Slot> rightToes;

		public bool HasChest => chest.Target != null;

		public bool HasNeck => neck.Target != null;

		/// <summary>
		/// Shoulders and toes count only when both sides are assigned, so a rig with one shoulder
		/// slot is treated as having none.
		/// </summary>
		public bool HasShoulders => leftShoulder.Target != null && rightShoulder.Target != null;

		public bool HasToes => leftToes.Target != null && rightToes.Target != null;

		/// <summary>
		/// Falls back to the foot slot when no toes slot is set, and gives null only if both are
		/// missing.
		/// </summary>
		public Slot LeftToesOrFoot => leftToes.Target ?? leftFoot.Target;

		public Slot RightToesOrFoot => rightToes.Target ?? rightFoot.Target;

		/// <summary>
		/// Fixed at 22. StoreDefaultLocalState loops up to this count, so it must match the 0–21
		/// cases of the indexer below.
		/// </summary>
		public int ReferenceCount => 22;

		/// <summary>
		/// Returns the referenced slot in References order, with the SyncRef converted to its
		/// target Slot. Any index outside 0–21 throws.
		/// </summary>
		public Slot this[int index] {
			get {
				return index switch {
					0 => root, 
					1 => pelvis, 
					2 => spine, 
					3 => chest, 
					4 => neck, 
					5 => head, 
					6 => leftShoulder, 
					7 => leftUpperArm, 
					8 => leftForearm, 
					9 => leftHand, 
					10 => rightShoulder, 
					11 => rightUpperArm, 
					12 => rightForearm, 
					13 => rightHand, 
					14 => leftThigh, 
					15 => leftCalf, 
					16 => leftFoot, 
					17 => leftToes, 
					18 => rightThigh, 
					19 => rightCalf, 
					20 => rightFoot, 
					21 => rightToes, 
					_ => throw new Exception("invalid Index"), 
				};
			}
		}

		/// <summary>
		/// Maps a BodyNode to its slot. Nodes with no reference of their own, such as UpperChest,
		/// give null instead of throwing.
		/// </summary>
		public Slot this[BodyNode bodyNode] => bodyNode switch {
			BodyNode.Root => root, 
			BodyNode.Hips => pelvis, 
			BodyNode.Spine => spine, 
			BodyNode.Chest => chest, 
			BodyNode.Neck => neck, 
			BodyNode.Head => head, 
			BodyNode.LeftShoulder => leftShoulder, 
			BodyNode.LeftUpperArm => leftUpperArm, 
			BodyNode.LeftLowerArm => leftForearm, 
			BodyNode.LeftHand => leftHand, 
			BodyNode.RightShoulder => rightShoulder, 
			BodyNode.RightUpperArm => rightUpperArm, 
			BodyNode.RightLowerArm => rightForearm, 
			BodyNode.RightHand => rightHand, 
			BodyNode.LeftUpperLeg => leftThigh, 
			BodyNode.LeftLowerLeg => leftCalf, 
			BodyNode.LeftFoot => leftFoot, 
			BodyNode.LeftToes => leftToes, 
			BodyNode.RightUpperLeg => rightThigh, 
			BodyNode.RightLowerLeg => rightCalf, 
			BodyNode.RightFoot => rightFoot, 
			BodyNode.RightToes => rightToes, 
			_ => null, 
		};

		/// <summary>
		/// True when every bone the solver needs is set. Chest, neck, both shoulders and both toes
		/// are optional and are not checked here.
		/// </summary>
		public bool isFilled => (root.Target != null && pelvis.Target != null && spine.Target != null && head.Target != null && leftUpperArm.Target != null && leftForearm.Target != null && leftHand.Target != null && rightUpperArm.Target != null && rightForearm.Target != null && rightHand.Target != null && leftThigh.Target != null && leftCalf.Target != null && leftFoot.Target != null && rightThigh.Target != null && rightCalf.Target != null && rightFoot.Target != null) ? true : false;

		/// <summary>
		/// True only when all 22 references, the optional ones included, are unset.
		/// </summary>
		public bool isEmpty => (root.Target == null && pelvis.Target == null && spine.Target == null && chest.Target == null && neck.Target == null && head.Target == null && leftShoulder.Target == null && leftUpperArm.Target == null && leftForearm.Target == null && leftHand.Target == null && rightShoulder.Target == null && rightUpperArm.Target == null && rightForearm.Target == null && rightHand.Target == null && leftThigh.Target == null && leftCalf.Target == null && leftFoot.Target == null && leftToes.Target == null && rightThigh.Target == null && rightCalf.Target == null && rightFoot.Target == null && rightToes.Target == null) ? true : false;

		/// <summary>
		/// Overwrites every reference from the rig, so any earlier manual assignment is replaced,
		/// including by whatever TryGetBone returns for a bone the rig lacks.
		/// </summary>
		public void AssignFrom(BipedRig rig)
		{
			// The root is the rig's own slot, not one of its bones.
			root.Target = rig.Slot;
			pelvis.Target = rig.TryGetBone(BodyNode.Hips);
			spine.Target = rig.TryGetBone(BodyNode.Spine);
			// UpperChest is preferred over Chest, so on a rig with both, the chest reference
			// points at the upper chest bone.
			chest.Target = rig.TryGetBone(BodyNode.UpperChest) ?? rig.TryGetBone(BodyNode.Chest);
			neck.Target = rig.TryGetBone(BodyNode.Neck);
			head.Target = rig.TryGetBone(BodyNode.Head);
			leftShoulder.Target = rig.TryGetBone(BodyNode.LeftShoulder);
			leftUpperArm.Target = rig.TryGetBone(BodyNode.LeftUpperArm);
			leftForearm.Target = rig.TryGetBone(BodyNode.LeftLowerArm);
			leftHand.Target = rig.TryGetBone(BodyNode.LeftHand);
			rightShoulder.Target = rig.TryGetBone(BodyNode.RightShoulder);
			rightUpperArm.Target = rig.TryGetBone(BodyNode.RightUpperArm);
			rightForearm.Target = rig.TryGetBone(BodyNode.RightLowerArm);
			rightHand.Target = rig.TryGetBone(BodyNode.RightHand);
			leftThigh.Target = rig.TryGetBone(BodyNode.LeftUpperLeg);
			leftCalf.Target = rig.TryGetBone(BodyNode.LeftLowerLeg);
			leftFoot.Target = rig.TryGetBone(BodyNode.LeftFoot);
			leftToes.Target = rig.TryGetBone(BodyNode.LeftToes);
			rightThigh.Target = rig.TryGetBone(BodyNode.RightUpperLeg);
			rightCalf.Target = rig.TryGetBone(BodyNode.RightLowerLeg);
			rightFoot.Target = rig.TryGetBone(BodyNode.RightFoot);
			rightToes.Target = rig.TryGetBone(BodyNode.RightToes);
		}

		/// <summary>
		/// Exposes the references as sync members in the same order as the int indexer.
		/// Out-of-range indices throw ArgumentOutOfRangeException here, while the indexer throws a
		/// plain Exception.
		/// </summary>
		public override ISyncMember GetSyncMember(int index)
		{
			return index switch {
				0 => root, 
				1 => pelvis, 
				2 => spine, 
				3 => chest, 
				4 => neck, 
				5 => head, 
				6 => leftShoulder, 
				7 => leftUpperArm, 
				8 => leftForearm, 
				9 => leftHand, 
				10 => rightShoulder, 
				11 => rightUpperArm, 
				12 => rightForearm, 
				13 => rightHand, 
				14 => leftThigh, 
				15 => leftCalf, 
				16 => leftFoot, 
				17 => leftToes, 
				18 => rightThigh, 
				19 => rightCalf, 
				20 => rightFoot, 
				21 => rightToes, 
				_ => throw new ArgumentOutOfRangeException(), 
			};
		}
	}

	public partial class Arm : BodyPart
	{
		/// <summary>
		/// Selects the shoulder rotation method read through ShoulderRotationModeSetting; YawPitch
		/// is the default.
		/// </summary>
		public enum ShoulderRotationMode
		{
			YawPitch,
			FromTo
		}

		public readonly SyncRef<Slot> Target;

		public readonly SyncRef<Slot> BendGoal;

		[Range(0f, 1f)]
		[DefaultValue(1f)]
		public readonly Sync<float> PositionWeight;

		[Range(0f, 1f)]
		[DefaultValue(1f)]
		public readonly Sync<float> RotationWeight;

		[DefaultValue(ShoulderRotationMode.YawPitch)]
		public readonly Sync<ShoulderRotationMode> ShoulderRotationModeSetting;

		[Range(0f, 1f)]
		[DefaultValue(0.3333f)]
		public readonly Sync<float> ShoulderRotationWeight;

		[Range(0f, 1f)]
		public readonly Sync<float> BendGoalWeight;

		[Range(-180f, 180f)]
		public readonly Sync<float> SwivelOffset;

		public readonly Sync<float3> WristToPalmAxis;

		public readonly Sync<float3> PalmToThumbAxis;

		[Range(0.01f, 2f)]
		[DefaultValue(1f)]
		public readonly Sync<float> ArmLengthMlp;

		/// <summary>
		/// Left empty until DefaultArmStretchCurve adds its three default keys.
		/// </summary>
		public readonly SyncCurve<float> StretchCurve;

		public readonly Sync<float3> IKPosition;

		public readonly Sync<floatQ> IKRotation;

		public readonly Sync<float3> BendGoalPosition;

		[DefaultValue(1f)]
		[Range(0f, 1f)]
		public readonly Sync<float> TwistRelaxWeight;

		[Range(0f, 1f)]
		[DefaultValue(0.5f)]
		public readonly Sync<float> TwistCrossfade;

		[Range(-180f, 180f)]
		public readonly Sync<float> TwistAngleOffset;

		/// <summary>
		/// Additive hand position offset for the current frame; ResetOffsets sets it back to zero.
		/// </summary>
		internal float3 handPositionOffset;

		protected readonly Sync<float3> chestForwardAxis;

		protected readonly Sync<float3> chestUpAxis;

		protected readonly Sync<float3> forearmTwistAxis;

		protected readonly Sync<float3> forearmAxis;

		protected readonly Sync<float3> axisRelativeToUpperArm;

		protected readonly Sync<float3> axisRelativeToHand;

		private floatQ chestRotation = floatQ.Identity;

		private floatQ forearmRelToUpperArm = floatQ.Identity;

		private bool hasShoulder;

		private float3 chestForward;

		private float3 chestUp;

		private const float yawOffsetAngle = 45f;

		private const float pitchOffsetAngle = -30f;

		public float3 position { get; private set; }

		public floatQ rotation { get; private set; }

		/// <summary>
		/// The arm always reserves four slots in the shared bone array but uses only three without
		/// a shoulder. The index helpers below then shift down by one, so the upper arm becomes
		/// slot 0.
		/// </summary>
		public override int MaxBones => 4;

		public override int BonesCount => hasShoulder ? 4 : 3;

		/// <summary>
		/// Is -1 without a shoulder, so the shoulder ref must not be used in that case; it would
		/// address the bone just before this part's slice.
		/// </summary>
		private int shoulderIndex => hasShoulder ? 0 : (-1);

		private int upperArmIndex => hasShoulder ? 1 : 0;

		private int forearmIndex => hasShoulder ? 2 : 1;

		private int handIndex => hasShoulder ? 3 : 2;

		/// <summary>
		/// Each ref returns the VirtualBone in place inside the solver's array, so writing through
		/// it changes the shared bone and not a local copy.
		/// </summary>
		private ref VirtualBone shoulder => ref base.Solver.bones[base.BonesOffset + shoulderIndex];

		private ref VirtualBone upperArm => ref base.Solver.bones[base.BonesOffset + upperArmIndex];

		private ref VirtualBone forearm => ref base.Solver.bones[base.BonesOffset + forearmIndex];

		private ref VirtualBone hand => ref base.Solver.bones[base.BonesOffset + handIndex];

		/// <summary>
		/// After base setup, sets the synced bend goal position to zero and the IK rotation to
		/// identity as starting values.
		/// </summary>
		protected override void OnAwake()
		{
			base.OnAwake();
			BendGoalPosition.Value = float3.Zero;
			IKRotation.Value = floatQ.Identity;
		}

		public override void ResetOffsets()
		{
			handPositionOffset = float3.Zero;
		}

		/// <summary>
		/// Copies the solved arm pose into the shared arrays starting at index, the value given to
		/// Read. The shoulder entry is written only when a shoulder exists, while upper arm,
		/// forearm and hand always go to index+1 through index+3.
		/// </summary>
		public override void Write(ref float3[] solvedPositions, ref floatQ[] solvedRotations)
		{
			if (hasShoulder)
			{
				solvedPositions[index] = shoulder.solverPosition;
				solvedRotations[index] = shoulder.solverRotation;
			}
			solvedPositions[index + 1] = upperArm.solverPosition;
			solvedPositions[index + 2] = forearm.solverPosition;
			solvedPositions[index + 3] = hand.solverPosition;
			solvedRotations[index + 1] = upperArm.solverRotation;
			solvedRotations[index + 2] = forearm.solverRotation;
			solvedRotations[index + 3] = hand.solverRotation;
		}

		/// <summary>
		/// Eases value into [min, max]. The value is offset by min, divided by the range, clamped
		/// to 0–1, passed through an in-out quintic curve and lerped back. A weight below 1 first
		/// halves the value's distance from the range centre. Example: min 0, max 10, value 8,
		/// weight 0.5 gives centre 5 and offset 3, halved to 1.5, so value 6.5 and t = ease(0.65).
		/// </summary>
		private float DamperValue(float value, float min, float max, float weight = 1f)
		{
			float range = max - min;
			if (weight < 1f)
			{
				float center = max - range * 0.5f;
				float offset = value - center;
				offset *= 0.5f;
				value = center + offset;
			}
			value -= min;
			float t = Interp.Float(MathX.Clamp(value / range, 0f, 1f), InterpolationMode.InOutQuintic);
			return MathX.LerpUnclamped(min, max, t);
		}
	}

	public abstract partial class BodyPart : SyncObject
	{
		private IKSolverVR _solver;

		protected floatQ rootRotation = floatQ.Identity;

		/// <summary>
		/// Start of this part's entries in the 22-slot read and solved arrays. It stays -1 until
		/// Read stores it.
		/// </summary>
		protected int index = -1;

		protected float3 rootPosition;

		public readonly Sync<bool> Initiated;

		public IKSolverVR Solver => _solver;

		/// <summary>
		/// The chain length returned by VirtualBone.PreSolve and its square, recomputed on every
		/// Read.
		/// </summary>
		public float sqrMag { get; private set; }

		public float mag { get; private set; }

		/// <summary>
		/// First slot of this part's run in the solver's bone array; set by Initialize.
		/// </summary>
		public int BonesOffset { get; private set; }

		/// <summary>
		/// Each part implements this to load its bones from the read arrays. It runs after index
		/// and the root pose are stored and before the chain length is measured.
		/// </summary>
		protected abstract void OnRead(float3[] positions, floatQ[] rotations, bool hasChest, bool hasNeck, bool hasShoulders, bool hasToes, int rootIndex, int index, bool flipForward);

		public abstract void PreSolve();

		public abstract void Write(ref float3[] solvedPositions, ref floatQ[] solvedRotations);

		public abstract void ApplyOffsets();

		public abstract void ResetOffsets();

		/// <summary>
		/// MaxBones is the number of slots reserved in the bone array, and BonesCount is how many
		/// the current rig uses. GetBonesSlice covers only BonesCount.
		/// </summary>
		public abstract int MaxBones { get; }

		public abstract int BonesCount { get; }

		/// <summary>
		/// Live span over this part's bones; valid only after Initialize. Its length follows
		/// BonesCount at the moment of the call.
		/// </summary>
		protected Span<VirtualBone> GetBonesSlice()
		{
			return _solver.bones.AsSpan(BonesOffset, BonesCount);
		}

		/// <summary>
		/// Must run before any bone access, since every ref and slice indexes _solver.bones from
		/// BonesOffset.
		/// </summary>
		public void Initialize(IKSolverVR solver, int offset)
		{
			_solver = solver;
			BonesOffset = offset;
		}

		/// <summary>
		/// The order matters. Index and root pose are stored first, OnRead fills the bones, the
		/// chain length is then measured from those bones, and only then is Initiated set.
		/// Leg.OnRead checks Initiated so that it seeds its IK target only on the first read.
		/// </summary>
		public void Read(float3[] positions, floatQ[] rotations, bool hasChest, bool hasNeck, bool hasShoulders, bool hasToes, int rootIndex, int index, bool flipForward)
		{
			this.index = index;
			rootPosition = positions[rootIndex];
			rootRotation = rotations[rootIndex];
			OnRead(positions, rotations, hasChest, hasNeck, hasShoulders, hasToes, rootIndex, index, flipForward);
			mag = VirtualBone.PreSolve(GetBonesSlice());
			sqrMag = mag * mag;
			Initiated.Value = true;
		}

		/// <summary>
		/// Computes the turn from the first bone's solver rotation to rotation and hands it to
		/// VirtualBone.RotateAroundPoint for the whole slice, pivoting on that first bone's
		/// position.
		/// </summary>
		public void MoveRotation(in floatQ rotation)
		{
			Span<VirtualBone> bones = GetBonesSlice();
			floatQ delta = floatQ.FromToRotation(bones[0].solverRotation, rotation);
			VirtualBone.RotateAroundPoint(bones, 0, bones[0].solverPosition, delta);
		}

		/// <summary>
		/// MovePosition runs first, so MoveRotation pivots on whatever position the first bone has
		/// after the move.
		/// </summary>
		public void Translate(in float3 position, in floatQ rotation)
		{
			MovePosition(position);
			MoveRotation(rotation);
		}

		/// <summary>
		/// Does nothing for a weight of 0 or less. A weight between 0 and 1 slerps the delta from
		/// identity, so 0.5 applies half the turn. A weight of 1 or more applies the full turn.
		/// </summary>
		public void RotateTo(int index, in floatQ rotation, float weight = 1f)
		{
			if (!(weight <= 0f))
			{
				Span<VirtualBone> bones = GetBonesSlice();
				floatQ delta = floatQ.FromToRotation(bones[index].solverRotation, rotation);
				if (weight < 1f)
				{
					floatQ identity = floatQ.Identity;
					delta = MathX.Slerp(ref identity, delta, weight);
				}
				VirtualBone.RotateAroundPoint(bones, index, bones[index].solverPosition, delta);
			}
		}
	}

	public partial class Footstep : SyncObject
	{
		protected readonly Sync<bool> _initialized;

		protected readonly Sync<floatQ> footRelativeToRoot;

		protected readonly Sync<float> footGroundHeight;

		/// <summary>
		/// Scales deltaTime into the progress step passed to ConstantLerp; StepSpeed in Locomotion
		/// defaults to the same 3.
		/// </summary>
		public float stepSpeed = 3f;

		public float3 characterSpaceOffset;

		public float3 position;

		public floatQ rotation = floatQ.Identity;

		public floatQ stepToRootRot = floatQ.Identity;

		public floatQ stepFromRot = floatQ.Identity;

		public floatQ stepToRot = floatQ.Identity;

		/// <summary>
		/// Target for supportLegW: Update eases that weight toward 1 when this is set and toward 0
		/// otherwise, using SmoothDamp with a 0.2 smoothing time.
		/// </summary>
		public bool isSupportLeg;

		public float3 stepFrom;

		public float3 stepTo;

		private float supportLegW;

		private float supportLegWV;

		public bool Initialized => (bool)_initialized;

		public float FootGroundHeight => (float)footGroundHeight;

		/// <summary>
		/// A step is in progress while stepProgress is below 1. Reset sets it to 1, so a freshly
		/// reset footstep is idle.
		/// </summary>
		public bool isStepping => stepProgress < 1f;

		public float stepProgress { get; private set; }

		/// <summary>
		/// Places the foot at the given pose with the step's start and end equal, so any
		/// interpolation stays at this pose until a new step target is set.
		/// </summary>
		public void Reset(in floatQ rootRotation, in float3 footPosition, in floatQ footRotation)
		{
			position = footPosition;
			rotation = footRotation;
			stepFrom = position;
			stepTo = position;
			stepFromRot = rotation;
			stepToRot = rotation;
			stepToRootRot = rootRotation;
			stepProgress = 1f;
		}

		/// <summary>
		/// Eases the support weight on every call. Only while stepping does it advance progress,
		/// fire onStep when progress reaches 1, and place the foot between stepFrom and stepTo with
		/// the chosen interpolation. Because isStepping turns false at 1, onStep fires once per
		/// step.
		/// </summary>
		public void Update(InterpolationMode interpolation, Action onStep, float deltaTime)
		{
			float targetValue = (isSupportLeg ? 1f : 0f);
			supportLegW = MathX.SmoothDamp(supportLegW, targetValue, ref supportLegWV, 0.2f, float.PositiveInfinity, deltaTime);
			if (isStepping)
			{
				stepProgress = MathX.ConstantLerp(stepProgress, 1f, deltaTime * stepSpeed);
				if (stepProgress >= 1f)
				{
					// onStep fires before this call's pose is set, so a handler still sees the
					// foot at the previous frame's interpolated pose.
					onStep?.Invoke();
				}
				// Position and rotation use the same eased t, so both reach the step target
				// together.
				float t = Interp.Float(stepProgress, interpolation);
				position = MathX.Lerp(ref stepFrom, ref stepTo, t);
				rotation = MathX.Slerp(ref stepFromRot, stepToRot, t);
			}
		}
	}

	[Serializable]
	public partial class Leg : BodyPart
	{
		public readonly SyncRef<Slot> Target;

		public readonly Sync<float3> BendGoalPosition;

		public readonly SyncRef<Slot> BendGoal;

		[Range(0f, 1f)]
		[DefaultValue(1f)]
		public readonly Sync<float> PositionWeight;

		[Range(0f, 1f)]
		[DefaultValue(1f)]
		public readonly Sync<float> RotationWeight;

		[Range(0f, 1f)]
		public readonly Sync<float> BendGoalWeight;

		[Range(-180f, 180f)]
		public readonly Sync<float> SwivelOffset;

		public readonly Sync<float3> CalfBendNormal;

		public readonly Sync<float3> IKPosition;

		public readonly Sync<floatQ> IKRotation;

		/// <summary>
		/// Additive foot and heel offsets for the current frame; ResetOffsets restores them to zero
		/// and identity.
		/// </summary>
		internal float3 footPositionOffset;

		internal float3 heelPositionOffset;

		internal floatQ footRotationOffset = floatQ.Identity;

		/// <summary>
		/// Straight distance from thigh to last bone in the current solver pose, written by
		/// Spine.ComputeLegMagnitude. A bent leg gives less than mag, which is the chain length
		/// measured at Read.
		/// </summary>
		public float currentMag;

		private float3 footPosition;

		private float3 bendNormal;

		private floatQ footRotation = floatQ.Identity;

		private floatQ calfRelToThigh = floatQ.Identity;

		private floatQ calfRelToFoot = floatQ.Identity;

		private float3 thighPosRelativeToPelvis;

		public float3 position { get; private set; }

		public floatQ rotation { get; private set; }

		public bool hasToes { get; private set; }

		public ref VirtualBone thigh => ref base.Solver.bones[base.BonesOffset + thighIndex];

		private ref VirtualBone calf => ref base.Solver.bones[base.BonesOffset + calfIndex];

		private ref VirtualBone foot => ref base.Solver.bones[base.BonesOffset + footIndex];

		private ref VirtualBone toes => ref base.Solver.bones[base.BonesOffset + toesIndex];

		/// <summary>
		/// The toes when present, otherwise the foot.
		/// </summary>
		public ref VirtualBone lastBone => ref base.Solver.bones[base.BonesOffset + BonesCount - 1];

		public override int MaxBones => 4;

		public override int BonesCount => hasToes ? 4 : 3;

		/// <summary>
		/// Fixed positions: unlike Arm, the leg's optional bone comes last, so the thigh, calf and
		/// foot indices never shift.
		/// </summary>
		private int thighIndex => 0;

		private int calfIndex => 1;

		private int footIndex => 2;

		private int toesIndex => 3;

		public float3 thighRelativeToPelvis { get; private set; }

		/// <summary>
		/// Reads four consecutive entries from index even without toes, so the read arrays must
		/// hold index+3. The fourth entry goes into a bone only when hasToes is set.
		/// </summary>
		protected override void OnRead(float3[] positions, floatQ[] rotations, bool hasChest, bool hasNeck, bool hasShoulders, bool hasToes, int rootIndex, int index, bool flipForward)
		{
			float3 thighPos = positions[index];
			floatQ thighRot = rotations[index];
			float3 calfPos = positions[index + 1];
			floatQ calfRot = rotations[index + 1];
			float3 footPos = positions[index + 2];
			floatQ footRot = rotations[index + 2];
			float3 toesPos = positions[index + 3];
			floatQ toesRot = rotations[index + 3];
			this.hasToes = hasToes;
			// Only the first Read seeds the IK target. It takes the toes pose if the rig has toes
			// and the foot pose otherwise, then re-expresses that pose from the simulation space
			// into the offset space's local frame.
			if (!Initiated)
			{
				if (hasToes)
				{
					IKPosition.Value = toesPos;
					IKRotation.Value = toesRot;
				}
				else
				{
					IKPosition.Value = footPos;
					IKRotation.Value = footRot;
				}
				Slot offsetSpace = base.Solver.GetOffsetSpace();
				Slot simulationSpace = base.Solver.GetSimulationSpace();
				Sync<float3> ikPosition = IKPosition;
				Slot positionSpace = offsetSpace;
				float3 ikPositionValue = IKPosition.Value;
				ikPosition.Value = positionSpace.SpacePointToLocal(in ikPositionValue, simulationSpace);
				Sync<floatQ> ikRotation = IKRotation;
				Slot rotationSpace = offsetSpace;
				floatQ ikRotationValue = IKRotation.Value;
				ikRotation.Value = rotationSpace.SpaceRotationToLocal(in ikRotationValue, simulationSpace);
				rotation = IKRotation.Value;
			}
			Span<VirtualBone> bonesSlice = GetBonesSlice();
			if (hasToes)
			{
				bonesSlice[0].Read(in thighPos, in thighRot);
				bonesSlice[1].Read(in calfPos, in calfRot);
				bonesSlice[2].Read(in footPos, in footRot);
				bonesSlice[3].Read(in toesPos, in toesRot);
			}
			else
			{
				bonesSlice[0].Read(in thighPos, in thighRot);
				bonesSlice[1].Read(in calfPos, in calfRot);
				bonesSlice[2].Read(in footPos, in footRot);
			}
		}

		/// <summary>
		/// Legs write only rotations, so their position entries in the solved arrays are left as
		/// they were. The toes rotation is written only when the rig has toes.
		/// </summary>
		public override void Write(ref float3[] solvedPositions, ref floatQ[] solvedRotations)
		{
			solvedRotations[index] = thigh.solverRotation;
			solvedRotations[index + 1] = calf.solverRotation;
			solvedRotations[index + 2] = foot.solverRotation;
			if (hasToes)
			{
				solvedRotations[index + 3] = toes.solverRotation;
			}
		}

		public override void ResetOffsets()
		{
			footPositionOffset = float3.Zero;
			footRotationOffset = floatQ.Identity;
			heelPositionOffset = float3.Zero;
		}
	}

	public partial class Locomotion : SyncObject
	{
		[Range(0f, 1f)]
		[DefaultValue(1f)]
		public readonly Sync<float> Weight;

		/// <summary>
		/// GetLocalFootDistance rescales this and StepThreshold into the root slot's local scale
		/// before use.
		/// </summary>
		[DefaultValue(0.3f)]
		public readonly Sync<float> FootDistance;

		[DefaultValue(0.4f)]
		public readonly Sync<float> StepThreshold;

		[DefaultValue(60f)]
		public readonly Sync<float> AngleThreshold;

		[DefaultValue(1f)]
		public readonly Sync<float> ComAngleMlp;

		[DefaultValue(0.4f)]
		public readonly Sync<float> MaxVelocity;

		[DefaultValue(0.4f)]
		public readonly Sync<float> VelocityFactor;

		[Range(0.9f, 1f)]
		[DefaultValue(1f)]
		public readonly Sync<float> MaxLegStretch;

		[DefaultValue(20f)]
		public readonly Sync<float> RootSpeed;

		[DefaultValue(3f)]
		public readonly Sync<float> StepSpeed;

		/// <summary>
		/// Left empty until DefaultAnimationCurves adds three keys with a single peak.
		/// </summary>
		public readonly SyncCurve<float> StepHeight;

		public readonly SyncCurve<float> HeelHeight;

		[Range(0f, 180f)]
		[DefaultValue(20f)]
		public readonly Sync<float> RelaxLegTwistMinAngle;

		[DefaultValue(400f)]
		public readonly Sync<float> RelaxLegTwistSpeed;

		[DefaultValue(InterpolationMode.InOutSine)]
		public readonly Sync<InterpolationMode> StepInterpolation;

		public readonly Sync<float3> Offset;

		public readonly Sync<float3> LeftFootOffset;

		public readonly Sync<float3> RightFootOffset;

		public readonly SyncDelegate<Action> OnLeftFootstep;

		public readonly SyncDelegate<Action> OnRightFootstep;

		protected readonly Footstep _leftFootstep;

		protected readonly Footstep _rightFootstep;

		private bool footstepsInitialized;

		private float3 lastComPosition;

		private float3 comVelocity;

		private int leftFootIndex;

		private int rightFootIndex;

		private bool flipForward;

		private IKSolverVR _solver;

		public float3 centerOfMass { get; private set; }

		public Footstep LeftFootstep => _leftFootstep;

		public Footstep RightFootstep => _rightFootstep;

		/// <summary>
		/// Found on first access by searching parent objects, then cached in _solver.
		/// </summary>
		public IKSolverVR Solver => _solver ?? (_solver = this.FindNearestParent<IKSolverVR>());

		/// <summary>
		/// Converts the synced distances from the simulation space's scale into the root slot's
		/// local scale, so the root reference must be set.
		/// </summary>
		private void GetLocalFootDistance(out float footDistance, out float stepThreshold)
		{
			Slot simulationSpace = Solver.GetSimulationSpace();
			footDistance = simulationSpace.SpaceScaleToLocal(FootDistance, Solver.BoneReferences.root.Target);
			stepThreshold = simulationSpace.SpaceScaleToLocal(StepThreshold, Solver.BoneReferences.root.Target);
		}

		public float3 leftFootstepPosition => _leftFootstep.position;

		public float3 rightFootstepPosition => _rightFootstep.position;

		public floatQ leftFootstepRotation => _leftFootstep.rotation;

		public floatQ rightFootstepRotation => _rightFootstep.rotation;

		private bool StepBlocked(in float3 fromPosition, in float3 toPosition, in float3 rootPosition)
		{
			return false;
		}

		/// <summary>
		/// A new step may start only when each foot is either idle or at least 80% through its
		/// step. For example, a foot at progress 0.75 blocks stepping.
		/// </summary>
		private bool CanStep()
		{
			return CanStep(_leftFootstep) && CanStep(_rightFootstep);
		}

		private bool CanStep(Footstep f)
		{
			if (f.isStepping)
			{
				return f.stepProgress >= 0.8f;
			}
			return true;
		}
	}

	public partial class Spine : BodyPart
	{
		public readonly SyncRef<Slot> HeadTarget;

		public readonly SyncRef<Slot> PelvisTarget;

		[Range(0f, 1f)]
		[DefaultValue(1f)]
		public readonly Sync<float> PositionWeight;

		[Range(0f, 1f)]
		[DefaultValue(1f)]
		public readonly Sync<float> RotationWeight;

		[Range(0f, 1f)]
		public readonly Sync<float> PelvisPositionWeight;

		[Range(0f, 1f)]
		public readonly Sync<float> PelvisRotationWeight;

		public readonly SyncRef<Slot> ChestGoal;

		[Range(0f, 1f)]
		public readonly Sync<float> ChestGoalWeight;

		[DefaultValue(0.8f)]
		public readonly Sync<float> MinHeadHeight;

		[Range(0f, 1f)]
		[DefaultValue(1f)]
		public readonly Sync<float> BodyPosStiffness;

		[Range(0f, 1f)]
		[DefaultValue(0.1f)]
		public readonly Sync<float> BodyRotStiffness;

		[Range(0f, 1f)]
		[DefaultValue(0.2f)]
		public readonly Sync<float> NeckStiffness;

		[DefaultValue(1f)]
		[Range(0f, 1f)]
		public readonly Sync<float> RotateChestByHands;

		[DefaultValue(0.5f)]
		[Range(0f, 1f)]
		public readonly Sync<float> ChestClampWeight;

		[DefaultValue(0.4f)]
		[Range(0f, 1f)]
		public readonly Sync<float> HeadClampWeight;

		[DefaultValue(0.5f)]
		public readonly Sync<float> MoveBodyBackWhenCrouching;

		[DefaultValue(0.2f)]
		[Range(0f, 1f)]
		public readonly Sync<float> MaintainPelvisPosition;

		[DefaultValue(25f)]
		[Range(0f, 180f)]
		public readonly Sync<float> MaxRootAngle;

		public readonly Sync<float3> IKPositionHead;

		public readonly Sync<floatQ> IKRotationHead;

		public readonly Sync<float3> IKPositionPelvis;

		public readonly Sync<floatQ> IKRotationPelvis;

		public readonly Sync<float3> GoalPositionChest;

		/// <summary>
		/// Per-frame offsets. ResetOffsets clears all of them except the head position, which it
		/// restores to locomotionHeadPositionOffset instead of zero.
		/// </summary>
		internal float3 pelvisPositionOffset;

		internal float3 chestPositionOffset;

		internal float3 headPositionOffset;

		internal floatQ pelvisRotationOffset = floatQ.Identity;

		internal floatQ chestRotationOffset = floatQ.Identity;

		internal floatQ headRotationOffset = floatQ.Identity;

		private floatQ headRotation = floatQ.Identity;

		private floatQ pelvisDeltaRotation = floatQ.Identity;

		private floatQ chestTargetRotation = floatQ.Identity;

		public float3 faceDirection;

		public float3 locomotionHeadPositionOffset;

		public float3 headPosition;

		protected readonly Sync<float> headHeight;

		protected readonly Sync<floatQ> anchorRelativeToHead;

		protected readonly Sync<floatQ> pelvisRelativeRotation;

		protected readonly Sync<floatQ> chestRelativeRotation;

		protected readonly Sync<float3> chestForward;

		protected readonly Sync<float3> pelvisForward;

		private bool flipForward;

		private float3 chestPosition;

		private float3 pelvisPosition;

		private floatQ pelvisRotation;

		private float3 headDeltaPosition;

		/// <summary>
		/// Bones used in this part's slice. The index fields below are relative to the slice, and
		/// chest, neck and head start at -1.
		/// </summary>
		private int boneCount;

		private int spineIndex = 1;

		private int chestIndex = -1;

		private int neckIndex = -1;

		private int headIndex = -1;

		private int pelvisIndex;

		private float length;

		private bool hasChest;

		private bool hasNeck;

		private float sizeMlp;

		private float _chestClampWeight;

		private float _headClampWeight;

		/// <summary>
		/// Set by OnLoading to the saved type version when that version is older than Version. A
		/// value of -1 means no upgrade is pending.
		/// </summary>
		private int _initiateUpgrade = -1;

		public floatQ anchorRotation { get; private set; }

		public override int Version => 1;

		internal ref VirtualBone pelvis => ref base.Solver.bones[base.BonesOffset + pelvisIndex];

		internal ref VirtualBone firstSpineBone => ref base.Solver.bones[base.BonesOffset + spineIndex];

		/// <summary>
		/// Falls back to the first spine bone when the rig has no chest, so code that bends the
		/// chest works on either layout.
		/// </summary>
		internal ref VirtualBone chest => ref hasChest ? ref base.Solver.bones[base.BonesOffset + chestIndex] : ref base.Solver.bones[base.BonesOffset + spineIndex];

		internal ref VirtualBone neck => ref base.Solver.bones[base.BonesOffset + neckIndex];

		internal ref VirtualBone head => ref base.Solver.bones[base.BonesOffset + headIndex];

		public override int MaxBones => 5;

		public override int BonesCount => boneCount;

		/// <summary>
		/// The pelvis gets position and rotation, and the spine rotation goes to index+1. Chest and
		/// neck go to index+2 and index+3 only when present, and the head always goes to index+4,
		/// following References order after root.
		/// </summary>
		public override void Write(ref float3[] solvedPositions, ref floatQ[] solvedRotations)
		{
			Span<VirtualBone> bonesSlice = GetBonesSlice();
			solvedPositions[index] = bonesSlice[0].solverPosition;
			solvedRotations[index] = bonesSlice[0].solverRotation;
			solvedRotations[index + 1] = bonesSlice[1].solverRotation;
			if (hasChest)
			{
				solvedRotations[index + 2] = bonesSlice[chestIndex].solverRotation;
			}
			if (hasNeck)
			{
				solvedRotations[index + 3] = bonesSlice[neckIndex].solverRotation;
			}
			solvedRotations[index + 4] = bonesSlice[headIndex].solverRotation;
		}

		public override void ResetOffsets()
		{
			pelvisPositionOffset = float3.Zero;
			chestPositionOffset = float3.Zero;
			headPositionOffset = locomotionHeadPositionOffset;
			pelvisRotationOffset = floatQ.Identity;
			chestRotationOffset = floatQ.Identity;
			headRotationOffset = floatQ.Identity;
		}

		/// <summary>
		/// Brings the pelvis within reach of both legs by calling AdjustPelvisPosition for the left
		/// leg and then the right leg, it times (2 by default), so each leg's correction is
		/// revisited after the other's. With useCurrentLegMag it uses the present thigh-to-end
		/// distance; otherwise it uses the chain length from Read.
		/// </summary>
		private float3 LimitPelvisPosition(Leg leftLeg, Leg rightLeg, float3 pelvisPosition, bool useCurrentLegMag, int it = 2)
		{
			float lengthA;
			float lengthB;
			if (useCurrentLegMag)
			{
				ComputeLegMagnitude(leftLeg);
				ComputeLegMagnitude(rightLeg);
				lengthA = leftLeg.currentMag;
				lengthB = rightLeg.currentMag;
			}
			else
			{
				lengthA = leftLeg.mag;
				lengthB = rightLeg.mag;
			}
			for (int i = 0; i < it; i++)
			{
				AdjustPelvisPosition(leftLeg, lengthA, ref pelvisPosition);
				AdjustPelvisPosition(rightLeg, lengthB, ref pelvisPosition);
			}
			return pelvisPosition;
		}

		private void ComputeLegMagnitude(Leg leg)
		{
			leg.currentMag = MathX.Distance(ref leg.thigh.solverPosition, ref leg.lastBone.solverPosition);
		}

		/// <summary>
		/// Finds the turn from the last bone's rotation to targetRotation, clamps it with
		/// clampWeight, and spreads it over bones firstIndex to lastIndex, each rotated about its
		/// own position. With uniformWeight every bone gets 1/chainLength of the turn scaled by w;
		/// for example, three bones and w 1 give a third each.
		/// </summary>
		private void Bend(Span<VirtualBone> bones, int firstIndex, int lastIndex, in floatQ targetRotation, float clampWeight, bool uniformWeight, float w)
		{
			// Returns early for zero or negative weight, an empty span, or a lastIndex before
			// firstIndex.
			if (w <= 0f || bones.Length == 0)
			{
				return;
			}
			int chainLength = lastIndex + 1 - firstIndex;
			if (chainLength < 1)
			{
				return;
			}
			floatQ rotation = floatQ.FromToRotation(bones[lastIndex].solverRotation, targetRotation);
			rotation = QuaTools.ClampRotation(in rotation, clampWeight, 2);
			float step = (uniformWeight ? (1f / (float)chainLength) : 0f);
			for (int i = firstIndex; i < lastIndex + 1; i++)
			{
				if (!uniformWeight)
				{
					step = MathX.Clamp((i - firstIndex + 1) / chainLength, 0f, 1f);
				}
				floatQ identity = floatQ.Identity;
				floatQ delta = MathX.Slerp(ref identity, rotation, step * w);
				VirtualBone.RotateAroundPoint(bones, i, in bones[i].solverPosition, in delta);
			}
		}

		/// <summary>
		/// Works like the other Bend, but each bone's partial turn is slerped from a partial
		/// rotationOffset instead of from identity, so the offset is blended in along the chain.
		/// </summary>
		private void Bend(Span<VirtualBone> bones, int firstIndex, int lastIndex, in floatQ targetRotation, in floatQ rotationOffset, float clampWeight, bool uniformWeight, float w)
		{
			if (w <= 0f || bones.Length == 0)
			{
				return;
			}
			int chainLength = lastIndex + 1 - firstIndex;
			if (chainLength < 1)
			{
				return;
			}
			floatQ rotation = floatQ.FromToRotation(bones[lastIndex].solverRotation, targetRotation);
			rotation = QuaTools.ClampRotation(in rotation, clampWeight, 2);
			float step = (uniformWeight ? (1f / (float)chainLength) : 0f);
			for (int i = firstIndex; i < lastIndex + 1; i++)
			{
				if (!uniformWeight)
				{
					step = MathX.Clamp((i - firstIndex + 1) / chainLength, 0f, 1f);
				}
				floatQ identity = floatQ.Identity;
				floatQ offset = MathX.Slerp(ref identity, rotationOffset, step);
				floatQ delta = MathX.Slerp(ref offset, rotation, step * w);
				VirtualBone.RotateAroundPoint(bones, i, in bones[i].solverPosition, in delta);
			}
		}

		/// <summary>
		/// Records an older saved version for a later upgrade step. Loads at the current version
		/// leave _initiateUpgrade unchanged.
		/// </summary>
		protected override void OnLoading(DataTreeNode node, LoadControl control)
		{
			base.OnLoading(node, control);
			int typeVersion = control.GetTypeVersion(GetType());
			if (typeVersion < Version)
			{
				_initiateUpgrade = typeVersion;
			}
		}
	}

	public partial struct VirtualBone
	{
		/// <summary>
		/// Read fields keep the pose as sampled, while solver fields are the working copy that the
		/// IK changes.
		/// </summary>
		public float3 readPosition;

		public floatQ readRotation;

		public float3 solverPosition;

		public floatQ solverRotation;

		public float length;

		public float sqrMag;

		public float3 axis;

		/// <summary>
		/// Sets both the read pose and the solver pose, so solver changes from a previous frame are
		/// discarded.
		/// </summary>
		public void Read(in float3 position, in floatQ rotation)
		{
			readPosition = position;
			readRotation = rotation;
			solverPosition = position;
			solverRotation = rotation;
		}

		/// <summary>
		/// Turns the chain at index about that bone's own position until that bone reaches
		/// rotation.
		/// </summary>
		public static void RotateTo(Span<VirtualBone> bones, int index, in floatQ rotation)
		{
			ref VirtualBone bone = ref bones[index];
			floatQ delta = floatQ.FromToRotation(bone.solverRotation, rotation);
			RotateAroundPoint(bones, index, bone.solverPosition, delta);
		}
	}

	public readonly References BoneReferences;

	/// <summary>
	/// Is set once the Disposing handlers match the current references. BoneDisposing clears it so
	/// that the next EnsureValidBoneReferences rescans.
	/// </summary>
	private bool validTargetSlots;

	/// <summary>
	/// Shared VirtualBone storage; each body part views its own run at its BonesOffset.
	/// </summary>
	internal VirtualBone[] bones;

	private float3[] readPositions = new float3[0];

	private floatQ[] readRotations = new floatQ[0];

	/// <summary>
	/// One entry per References index, with the root at 0.
	/// </summary>
	private float3[] solvedPositions = new float3[22];

	private floatQ[] solvedRotations = new floatQ[22];

	/// <summary>
	/// Default local poses for references 1–21, stored at index minus one because the root is
	/// excluded.
	/// </summary>
	public readonly SyncArray<float3> defaultLocalPositions;

	public readonly SyncArray<floatQ> defaultLocalRotations;

	private Slot _lastSimulationSpace;

	private float3 rootVelocity;

	private float3 bodyOffset;

	/// <summary>
	/// Slots that currently have BoneDisposing attached, kept so the handler can be detached when a
	/// reference changes or the solver is disposed.
	/// </summary>
	private Slot[] _boneReferences = new Slot[22];

	private Leg supportLeg;

	public readonly Sync<bool> DebugVisuals;

	public readonly Sync<bool> PlantFeet;

	private VirtualBone rootBone;

	public readonly Spine spine;

	public readonly Arm leftArm;

	public readonly Arm rightArm;

	public readonly Leg leftLeg;

	public readonly Leg rightLeg;

	public readonly Locomotion locomotion;

	public readonly Sync<bool> ForwardFlipped;

	/// <summary>
	/// When set, Write replaces only the root's solved height; X and Z still come from the solver.
	/// </summary>
	public readonly Sync<float?> ForceRootHeight;

	public readonly Sync<float3> LocomotionPositionOffset;

	public readonly Sync<float3> DefaultRootPosition;

	public readonly Sync<floatQ> DefaultRootRotation;

	private float3 raycastOriginPelvis;

	private float3 lastOffset;

	public bool HasChest => BoneReferences.HasChest;

	public bool HasNeck => BoneReferences.HasNeck;

	public bool HasShoulders => BoneReferences.HasShoulders;

	public bool HasToes => BoneReferences.HasToes;

	/// <summary>
	/// Replaces each hand reference with what GuessMisalignedHand returns for it, passing maxAngle
	/// through.
	/// </summary>
	public void GuessMisalignedHands(float maxAngle = 20f)
	{
		Slot leftHandBone = BoneReferences.leftHand.Target;
		Slot rightHandBone = BoneReferences.rightHand.Target;
		BoneReferences.leftHand.Target = GuessMisalignedHand(leftHandBone, maxAngle);
		BoneReferences.rightHand.Target = GuessMisalignedHand(rightHandBone, maxAngle);
	}

	/// <summary>
	/// Sets FootDistance to 1.5 times the current world distance between the feet, in the root's
	/// local scale, and StepThreshold to 1.333 times that. For example, feet 0.2 apart at unit
	/// scale give 0.3 and about 0.4. If the required references are not filled, it only logs a
	/// warning.
	/// </summary>
	public void GuessFeetSeparation()
	{
		References boneReferences = BoneReferences;
		if (!boneReferences.isFilled)
		{
			Debug.Warning("VRIK References are not filled in, can not guess hand orientations. Right-click on VRIK header and slect 'Guess Hand Orientations' when you have filled in the References.");
			return;
		}
		float3 globalPosition = boneReferences.leftFoot.Target.GlobalPosition;
		float3 globalPosition2 = boneReferences.rightFoot.Target.GlobalPosition;
		float separation = MathX.Distance(ref globalPosition, ref globalPosition2) * 1.5f;
		locomotion.FootDistance.Value = boneReferences.root.Target.GlobalScaleToLocal(separation);
		locomotion.StepThreshold.Value = (float)locomotion.FootDistance * 1.333f;
	}

	/// <summary>
	/// Fills only curves that have no keys, so curves a user has edited are kept.
	/// </summary>
	public void DefaultAnimationCurves()
	{
		if (locomotion.StepHeight.Count == 0)
		{
			GenSineKeyframes(0.03f, locomotion.StepHeight);
		}
		if (locomotion.HeelHeight.Count == 0)
		{
			GenSineKeyframes(0.03f, locomotion.HeelHeight);
		}
		DefaultArmStretchCurve(leftArm);
		DefaultArmStretchCurve(rightArm);
	}

	/// <summary>
	/// The default stretch curve stays at zero up to 0.9 and rises to 0.1 at 1.1, with extra
	/// tangent arguments on the last two keys.
	/// </summary>
	private void DefaultArmStretchCurve(Arm arm)
	{
		if (arm.StretchCurve.Count == 0)
		{
			arm.StretchCurve.InsertKey(0f, 0f);
			arm.StretchCurve.InsertKey(0.9f, 0f, 0f, 0.5f);
			arm.StretchCurve.InsertKey(1.1f, 0.1f, -0.5f, 0f);
		}
	}

	/// <summary>
	/// Adds the Euler angles <paramref name="value" /> on top of the current rotation of <paramref name="rotationOffset" />.
	/// </summary>
	public void AddRotationOffset(RotationOffset rotationOffset, in float3 value)
	{
		AddRotationOffset(rotationOffset, floatQ.Euler(in value));
	}

	/// <summary>
	/// Rereads all bone transforms and resets the body parts. Call if one of the character's bones has been moved to start moving it again.
	/// </summary>
	public void Reset()
	{
		// Has no effect before initiation. Otherwise it records the current simulation space,
		// rereads the bones and resets the body parts, in that order.
		if (Initiated)
		{
			_lastSimulationSpace = GetSimulationSpace();
			UpdateSolverTransforms();
			ResetBodyParts();
		}
	}

	/// <summary>
	/// Keeps the Disposing subscriptions in step with the references. For each index whose slot
	/// changed, it detaches from the old slot and attaches to the new one. It is skipped while
	/// validTargetSlots is set.
	/// </summary>
	private void EnsureValidBoneReferences()
	{
		if (validTargetSlots)
		{
			return;
		}
		for (int i = 0; i < _boneReferences.Length; i++)
		{
			Slot slot = BoneReferences[i];
			if (slot != _boneReferences[i])
			{
				UnregisterDisposingEvent(_boneReferences[i]);
				_boneReferences[i] = slot;
				if (slot != null)
				{
					slot.Disposing += BoneDisposing;
				}
			}
		}
		validTargetSlots = true;
	}

	private void UnregisterDisposingEvent(Slot slot)
	{
		// Disposed or null slots are skipped when detaching.
		if (slot != null && !slot.IsDisposed)
		{
			slot.Disposing -= BoneDisposing;
		}
	}

	private void BoneDisposing(Worker worker)
	{
		validTargetSlots = false;
	}

	/// <summary>
	/// Records the local pose of references 1–21 into the default arrays at index minus one. Null
	/// references are skipped.
	/// </summary>
	public override void StoreDefaultLocalState()
	{
		defaultLocalPositions.SetSize(BoneReferences.ReferenceCount - 1);
		defaultLocalRotations.SetSize(BoneReferences.ReferenceCount - 1);
		for (int i = 1; i < BoneReferences.ReferenceCount; i++)
		{
			if (BoneReferences[i] != null)
			{
				defaultLocalPositions[i - 1] = BoneReferences[i].LocalPosition;
				defaultLocalRotations[i - 1] = BoneReferences[i].LocalRotation;
			}
		}
	}

	/// <summary>
	/// Reverts the transforms of all bones used by the solver to their stored default local state. Does nothing if the solver has not been initiated.
	/// </summary>
	public override void FixTransforms()
	{
		if (Initiated)
		{
			FixTransformsIntern();
		}
	}

	/// <summary>
	/// Reverts the transforms of all referenced bones to their stored default local state, whether or not the solver has been initiated.
	/// </summary>
	public override void FixAllTransforms()
	{
		FixTransformsIntern();
	}

	/// <summary>
	/// Refreshes the reference cache, then restores every set reference except the root from the
	/// stored defaults. The default arrays must already have entries for indices 0–20, which
	/// StoreDefaultLocalState provides.
	/// </summary>
	private void FixTransformsIntern()
	{
		EnsureValidBoneReferences();
		for (int i = 1; i < _boneReferences.Length; i++)
		{
			Slot slot = _boneReferences[i];
			if (slot != null)
			{
				slot.LocalPosition = defaultLocalPositions[i - 1];
				slot.LocalRotation = defaultLocalRotations[i - 1];
			}
		}
	}

	/// <summary>
	/// Three keys, zero at 0 and 1 and mag at 0.5, give a single rise and fall of height mag across
	/// a step.
	/// </summary>
	private static void GenSineKeyframes(float mag, SyncCurve<float> curve)
	{
		curve.InsertKey(0f, 0f);
		curve.InsertKey(0.5f, mag);
		curve.InsertKey(1f, 0f);
	}

	/// <summary>
	/// Refreshes the sampled transforms and reads them into the solver once, without solving or
	/// writing.
	/// </summary>
	protected override void OnInitiate()
	{
		UpdateSolverTransforms();
		Read(readPositions, readRotations, HasChest, HasNeck, HasShoulders, HasToes);
	}

	/// <summary>
	/// Does nothing when IKPositionWeight is 0 or less. Otherwise the order is fixed: sample, read,
	/// solve, copy the results into the solved arrays, then apply them to the slots.
	/// </summary>
	protected override void OnUpdate()
	{
		if (IKPositionWeight > 0f)
		{
			UpdateSolverTransforms();
			Read(readPositions, readRotations, HasChest, HasNeck, HasShoulders, HasToes);
			Solve();
			Write();
			WriteTransforms();
		}
	}

	private float3 GetPosition(int index)
	{
		return solvedPositions[index];
	}

	private floatQ GetRotation(int index)
	{
		return solvedRotations[index];
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		DefaultRootPosition.Value = float3.Zero;
		DefaultRootRotation.Value = floatQ.Identity;
	}

	/// <summary>
	/// Detaches BoneDisposing from every tracked slot before the cache is cleared, so disposed
	/// bones no longer call back into this solver.
	/// </summary>
	protected override void OnDispose()
	{
		for (int i = 0; i < _boneReferences.Length; i++)
		{
			UnregisterDisposingEvent(_boneReferences[i]);
		}
		Array.Clear(_boneReferences, 0, _boneReferences.Length);
		_boneReferences = null;
		base.OnDispose();
	}

	/// <summary>
	/// The root goes to entry 0 first, then each body part fills its own entries from the index it
	/// was given in Read.
	/// </summary>
	private void Write()
	{
		if (ForceRootHeight.Value.HasValue)
		{
			solvedPositions[0] = new float3(rootBone.solverPosition.x, ForceRootHeight.Value.Value, rootBone.solverPosition.z);
		}
		else
		{
			solvedPositions[0] = rootBone.solverPosition;
		}
		solvedRotations[0] = rootBone.solverRotation;
		spine.Write(ref solvedPositions, ref solvedRotations);
		leftLeg.Write(ref solvedPositions, ref solvedRotations);
		rightLeg.Write(ref solvedPositions, ref solvedRotations);
		leftArm.Write(ref solvedPositions, ref solvedRotations);
		rightArm.Write(ref solvedPositions, ref solvedRotations);
	}
}
