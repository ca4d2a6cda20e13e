/*
 * Drives a VRIK full-body solver from tracked avatar pose nodes and manages the avatar's size,
 * colliders, hands and stored data. Each pose node sits on a "<Name> Proxy" slot whose "Target"
 * child is the proxy; the protected FieldDrive fields are bound to the solver's goal and weight
 * fields by AssignDrives. Equipping records the pre-equip height in OnPreEquip, then OnEquip
 * rescales and points the solver's simulation and offset spaces at the user root. Each frame the
 * IK is solved in BeforeInputUpdate for a locally equipped avatar and in OnCommonUpdate otherwise.
 * OnPreSolve and OnPostSolve wrap the solve, and OnLoading upgrades older saved data step by step.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;
using FenrefenEngine.UIX;
using Elements.Assets;
using FenrefenEngine.CommonAvatar;

namespace FenrefenEngine.FinalIK;

[DefaultUpdateOrder(-5000)]
[Category("Utility/Inverse Kinematics")]
public partial class VRIKAvatar : UserRootComponent, IAvatarObjectComponent, ICustomInspector, IAvatarBodyNodeEventReceiver, INeckOffsetSource, IInputUpdateReceiver, ILocomotionAnimationMetricSource
{
	/// <summary>
	/// Per-gait tuning set. Gaits holds a list of these, and SetupDefaultGaits fills it with walk,
	/// run and sprint presets, ordered by rising MinimumVelocity.
	/// </summary>
	public class Gait : SyncObject
	{
		public readonly Sync<float> MinimumVelocity;

		public readonly Sync<float2> FeetRange;

		public readonly Sync<float> CycleHeightBias;

		public readonly Sync<float> CycleFeetSeparation;

		public readonly Sync<float> CycleGroundRatio;

		public readonly Sync<float> FootRaiseBeginHeight;

		public readonly Sync<float> FootRaiseEndHeight;

		public readonly Sync<float> FootRestAngle;

		public readonly Sync<float> FootRaiseAngle;

		public readonly Sync<float> FeetAlignmentOffset;

		public readonly Sync<float> SpeedRatio;

		public readonly Sync<float> FeetSlipRatio;

		public readonly Sync<float> ForwardOffset;
	}

	/// <summary>
	/// Collider type for avatar rig colliders; the version 21 upgrade in OnLoading sets the same
	/// Static type directly.
	/// </summary>
	private const ColliderType AVATAR_COLLIDER_TYPE = ColliderType.Static;

	public readonly SyncRef<VRIK> IK;

	/// <summary>
	/// The inspector range is 0.75 to 1.25, but ActualHeightCompensation clamps the stored value to
	/// 0.25 to 2 before any use.
	/// </summary>
	[Range(0.75f, 1.25f, "0.00")]
	public readonly Sync<float> HeightCompensation;

	public readonly Sync<float> AvatarHeight;

	public readonly Sync<float> UserResizeThreshold;

	public readonly Sync<bool> FeetIgnoreOtherPlayers;

	public readonly Sync<ListFilterMode> FeetCollisionListMode;

	public readonly SyncRefList<Slot> FeetCollisionList;

	public readonly Sync<float> HeadMaxFixDistance;

	public readonly Sync<bool> ForceUseFeetProxies;

	public readonly Sync<bool> ForceUsePelvisProxy;

	public readonly Sync<bool> ForceUseChestProxy;

	public readonly Sync<bool> ForceUseElbowProxies;

	public readonly Sync<bool> ForceUseKneeProxies;

	[OldName("_feetCalibrated")]
	public readonly Sync<bool> FeetCalibrated;

	[OldName("_pelvisCalibrated")]
	public readonly Sync<bool> PelvisCalibrated;

	public readonly Sync<float> GroundCheckHeightRatio;

	public readonly Sync<float> FeetHoverHeight;

	public readonly Sync<float> FeetHoverSmoothSpeed;

	public readonly Sync<float> MinFeetTransitionSpeed;

	public readonly Sync<float> MaxFeetTransitionSpeed;

	public readonly Sync<float> GaitFeetTransitionSpeedMultiplier;

	public readonly Sync<float> FeetHoverTilt;

	public readonly Sync<float3> LeftFootFloatOffset;

	public readonly Sync<float3> RightFootFloatOffset;

	public readonly Sync<float> LeftFootRootHeight;

	public readonly Sync<float> RightFootRootHeight;

	public readonly Sync<float> FootFloatSpeed;

	public readonly Sync<float> FootFloatAngleMagnitude;

	public readonly Sync<float> FootFloatOffsetMagnitude;

	public readonly Sync<float> FeetFloatVelocityForce;

	public readonly Sync<float> FeetFloatVelocityDampeningSpeed;

	public readonly Sync<float> MaxFeetVelocityOffset;

	public readonly Sync<float> VelocityAverageRate;

	public readonly Sync<float> HoverVelocityThreshold;

	public readonly Sync<float> HorizontalBodyAngle;

	public readonly Sync<bool> SupressWalkAnimationWhenHorizontal;

	public readonly Sync<bool> AlwaysUseTrackersWhenHorizontal;

	/// <summary>
	/// Filled by SetupDefaultGaits, which clears the list first, so calling it again replaces the
	/// presets instead of adding duplicates.
	/// </summary>
	public readonly SyncList<Gait> Gaits;

	public readonly Sync<float> GaitTransitionSpeed;

	public readonly Sync<float> GaitMovementDirectionSmoothSpeed;

	public readonly Sync<float> RigCollidersRadiusRatio;

	[OldName("LeftHandOffset")]
	public readonly Sync<floatQ> LeftHandRotationOffset;

	[OldName("RightHandOffset")]
	public readonly Sync<floatQ> RightHandRotationOffset;

	/// <summary>
	/// Raw outputs published for other components to read.
	/// </summary>
	public readonly RawOutput<float> CurrentAverageVelocity;

	public readonly RawOutput<bool> CurrentOnGround;

	public readonly RawOutput<int> CurrentGaitIndex;

	protected readonly SyncRef<LocomotionController> _locomotionController;

	protected readonly SyncRef<AvatarPoseNode> _leftHandNode;

	protected readonly SyncRef<AvatarPoseNode> _rightHandNode;

	protected readonly SyncRef<AvatarPoseNode> _leftElbowNode;

	protected readonly SyncRef<AvatarPoseNode> _rightElbowNode;

	protected readonly SyncRef<AvatarPoseNode> _leftFootNode;

	protected readonly SyncRef<AvatarPoseNode> _rightFootNode;

	protected readonly SyncRef<AvatarPoseNode> _leftKneeNode;

	protected readonly SyncRef<AvatarPoseNode> _rightKneeNode;

	protected readonly SyncRef<AvatarPoseNode> _headNode;

	protected readonly SyncRef<AvatarPoseNode> _pelvisNode;

	protected readonly SyncRef<AvatarPoseNode> _chestNode;

	protected readonly SyncRef<Slot> _headProxy;

	protected readonly SyncRef<Slot> _pelvisProxy;

	protected readonly SyncRef<Slot> _chestProxy;

	[OldName("_lefthandProxy")]
	protected readonly SyncRef<Slot> _leftHandProxy;

	protected readonly SyncRef<Slot> _rightHandProxy;

	protected readonly SyncRef<Slot> _leftElbowProxy;

	protected readonly SyncRef<Slot> _rightElbowProxy;

	protected readonly SyncRef<Slot> _leftFootProxy;

	protected readonly SyncRef<Slot> _rightFootProxy;

	protected readonly SyncRef<Slot> _leftKneeProxy;

	protected readonly SyncRef<Slot> _rightKneeProxy;

	/// <summary>
	/// Default knee targets, kept in place by EnsureDefaultKneeProxies; realigned after calibration
	/// moves a foot proxy.
	/// </summary>
	protected readonly SyncRef<Slot> _leftKneeDefaultProxy;

	protected readonly SyncRef<Slot> _rightKneeDefaultProxy;

	protected readonly FieldDrive<float3> _headTargetPos;

	protected readonly FieldDrive<floatQ> _headTargetRot;

	protected readonly FieldDrive<float3> _pelvisTargetPos;

	protected readonly FieldDrive<floatQ> _pelvisTargetRot;

	protected readonly FieldDrive<float3> _chestTargetPos;

	protected readonly FieldDrive<float3> _leftHandTargetPos;

	protected readonly FieldDrive<floatQ> _leftHandTargetRot;

	protected readonly FieldDrive<float3> _rightHandTargetPos;

	protected readonly FieldDrive<floatQ> _rightHandTargetRot;

	protected readonly FieldDrive<float3> _leftElbowTargetPos;

	protected readonly FieldDrive<float3> _rightElbowTargetPos;

	protected readonly FieldDrive<float3> _leftFootTargetPos;

	protected readonly FieldDrive<floatQ> _leftFootTargetRot;

	protected readonly FieldDrive<float3> _rightFootTargetPos;

	protected readonly FieldDrive<floatQ> _rightFootTargetRot;

	protected readonly FieldDrive<float3> _leftKneeTargetPos;

	protected readonly FieldDrive<float3> _rightKneeTargetPos;

	protected readonly FieldDrive<float> _pelvisPositionWeight;

	protected readonly FieldDrive<float> _pelvisRotationWeight;

	protected readonly FieldDrive<float> _chestWeight;

	protected readonly FieldDrive<float> _locomotionWeight;

	protected readonly FieldDrive<float> _leftLegPositionWeight;

	protected readonly FieldDrive<float> _leftLegRotationWeight;

	protected readonly FieldDrive<float> _rightLegPositionWeight;

	protected readonly FieldDrive<float> _rightLegRotationWeight;

	protected readonly FieldDrive<float> _leftKneeBendWeight;

	protected readonly FieldDrive<float> _rightKneeBendWeight;

	protected readonly FieldDrive<float> _leftElbowBendWeight;

	protected readonly FieldDrive<float> _rightElbowBendWeight;

	protected readonly FieldDrive<float3> _leftFootOffset;

	protected readonly FieldDrive<float3> _rightFootOffset;

	/// <summary>
	/// Stored foot rotations relative to the root, kept per side.
	/// </summary>
	protected readonly Sync<floatQ> _leftFootRelativeToRoot;

	protected readonly Sync<floatQ> _rightFootRelativeToRoot;

	protected readonly FieldDrive<float3> _locomotionOffset;

	protected readonly FieldDrive<bool> _simplifiedColliderEnabled;

	/// <summary>
	/// One drive per rig collider enable flag; OnAwake marks collider state dirty whenever this
	/// list changes.
	/// </summary>
	protected readonly SyncList<FieldDrive<bool>> _rigCollidersEnabledStates;

	protected readonly Sync<bool> _horizontalTrackingLocked;

	/// <summary>
	/// Thigh positions in the solver's offset space, captured after each solve by OnPostSolve; they
	/// start at Up until the first solve runs.
	/// </summary>
	private float3 _lastLeftThighPosition = float3.Up;

	private float3 _lastRightThighPosition = float3.Up;

	/// <summary>
	/// Null until the first rescale, so the first comparison in OnCommonUpdate always sees a change
	/// in height compensation.
	/// </summary>
	private float? _lastHeightCompensation;

	private float _crumpleLerp;

	/// <summary>
	/// Starts true so the first OnCommonUpdate writes the collider enable state once even if
	/// nothing has changed.
	/// </summary>
	private bool _collidersActiveDirty = true;

	private bool _lastCollidersActive = false;

	/// <summary>
	/// Per-foot blend weights; FootLerpFinished treats a foot as settled once its gait weight is at
	/// or beyond 0 or 1.
	/// </summary>
	private float leftFootGaitWeight;

	private float rightFootGaitWeight;

	private float leftFootTrackerWeight;

	private float rightFootTrackerWeight;

	private float3 leftFootTrackerPos;

	private floatQ leftFootTrackerRot;

	private float3 rightFootTrackerPos;

	private floatQ rightFootTrackerRot;

	/// <summary>
	/// Per-foot speeds picked at random between MinFeetTransitionSpeed and MaxFeetTransitionSpeed
	/// by RandomizeTransitionSpeed.
	/// </summary>
	private float leftFootTransitionSpeed;

	private float rightFootTransitionSpeed;

	/// <summary>
	/// Root bone position in MovementSpace from the last solve, written by OnPostSolve.
	/// </summary>
	private float3? lastRootPosition;

	private float3 feetVelocityOffset;

	private float avgVelocity = 0f;

	private Slot lastMovementSpace;

	private float walkAngle = 0f;

	private float3 smoothWalkDirection = float3.Forward;

	/// <summary>
	/// Cached delegate for UpdateAvatar so OnPreSolve does not build a new delegate every frame.
	/// </summary>
	private Action _updateAvatar;

	private Slot _lastSpace;

	/// <summary>
	/// User height used in the last rescale; OnCommonUpdate compares it against the current input
	/// height.
	/// </summary>
	private float _lastHeadHeight;

	private bool _feetPositionReset;

	private int _currentGaitIndex = 0;

	/// <summary>
	/// Per-gait values held as plain floats; ProcessGaitAngle reads _cycleGroundRatio and
	/// ComputeRaiseProgress reads the two raise heights.
	/// </summary>
	private float2 _feetRange;

	private float _cycleHeightBias;

	private float _cycleFeetSeparation;

	private float _cycleGroundRatio;

	private float _footRaiseBeginHeight;

	private float _footRaiseEndHeight;

	private float _footRestAngle;

	private float _footRaiseAngle;

	private float _feetAlignmentOffset;

	private float _speedRatio;

	private float _feetSlipRatio;

	private float _forwardOffset;

	private float inAirTime = 0f;

	private float walkingTime = 0f;

	/// <summary>
	/// Avatar height in global units recorded by OnPreEquip; RescaleAvatar compares the user's
	/// height against it when equipping manually.
	/// </summary>
	private float _preEquipHeight;

	/// <summary>
	/// Matches the highest version threshold handled in OnLoading, so data saved at 25 skips every
	/// versioned upgrade.
	/// </summary>
	public override int Version => 25;

	/// <summary>
	/// Returns the avatar slot's local x scale only when the solver simulates in the active user
	/// root's space, as OnEquip sets it up; otherwise it returns 1.
	/// </summary>
	public float ScaleAdjustment
	{
		get
		{
			if (IK.Target.Solver.SimulationSpace.Target == Slot.ActiveUserRoot?.Slot)
			{
				return Slot.LocalScale.x;
			}
			return 1f;
		}
	}

	/// <summary>
	/// Falls back to the avatar's own slot when it is not under a user root.
	/// </summary>
	public Slot CurrentSpace => Slot.ActiveUserRoot?.Slot ?? Slot;

	public Slot MovementSpace => CurrentSpace.Parent;

	/// <summary>
	/// False when no head node is assigned.
	/// </summary>
	public bool IsEquipped => _headNode.Target?.IsEquipped ?? false;

	public AvatarPoseNode LeftHandNode => _leftHandNode;

	public AvatarPoseNode RightHandNode => _rightHandNode;

	public AvatarPoseNode LeftElbowNode => _leftElbowNode;

	public AvatarPoseNode RightElbowNode => _rightElbowNode;

	public AvatarPoseNode LeftFootNode => _leftFootNode;

	public AvatarPoseNode RightFootNode => _rightFootNode;

	public AvatarPoseNode LeftKneeNode => _leftKneeNode;

	public AvatarPoseNode RightKneeNode => _rightKneeNode;

	public AvatarPoseNode HeadNode => _headNode;

	public AvatarPoseNode PelvisNode => _pelvisNode;

	public AvatarPoseNode ChestNode => _chestNode;

	public Slot LeftHandProxy => _leftHandProxy;

	public Slot RightHandProxy => _rightHandProxy;

	public Slot LeftElbowProxy => _leftElbowProxy;

	public Slot RightElbowProxy => _rightElbowProxy;

	public Slot LeftFootProxy => _leftFootProxy;

	public Slot RightFootProxy => _rightFootProxy;

	public Slot LeftKneeProxy => _leftKneeProxy;

	public Slot RightKneeProxy => _rightKneeProxy;

	public Slot HeadProxy => _headProxy;

	public Slot PelvisProxy => _pelvisProxy;

	public Slot ChestProxy => _chestProxy;

	public int NeckOffsetPriority => 0;

	/// <summary>
	/// Example: HeightCompensation 3 is used as 2, and 0.1 is used as 0.25.
	/// </summary>
	private float ActualHeightCompensation => MathX.Clamp((float)HeightCompensation, 0.25f, 2f);

	/// <summary>
	/// Height times clamped compensation times about 4/7; for AvatarHeight 1.75 and compensation
	/// 0.95, 1.75 × 0.95 = 1.6625, and 1.6625 × 4/7 = 0.95.
	/// </summary>
	private float EstimatedUnitSize => (float)AvatarHeight * ActualHeightCompensation * 0.5714286f;

	/// <summary>
	/// True when each foot's gait weight has reached or passed an end of the 0..1 range; a weight
	/// of 0.5 on either foot makes it false.
	/// </summary>
	private bool FootLerpFinished
	{
		get
		{
			if ((leftFootGaitWeight <= 0f || leftFootGaitWeight >= 1f) && (rightFootGaitWeight <= 0f || rightFootGaitWeight >= 1f))
			{
				return true;
			}
			return false;
		}
	}

	private Slot MovementReference => IK.Target.Solver.BoneReferences.root.Target;

	public float3? LeftShoulderPosition => IK.Target?.Solver.BoneReferences.leftUpperArm.Target?.GlobalPosition;

	public float3? RightShoulderPosition => IK.Target?.Solver.BoneReferences.rightUpperArm.Target?.GlobalPosition;

	/// <summary>
	/// Sets the tuning defaults for a newly created component; loaded data replaces them afterward.
	/// </summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		HeightCompensation.Value = 0.95f;
		UserResizeThreshold.Value = 0.2f;
		GroundCheckHeightRatio.Value = 0.35f;
		FeetHoverHeight.Value = 0.05f;
		FeetHoverSmoothSpeed.Value = 2f;
		MinFeetTransitionSpeed.Value = 1.5f;
		MaxFeetTransitionSpeed.Value = 1.7f;
		GaitFeetTransitionSpeedMultiplier.Value = 3f;
		FeetHoverTilt.Value = 20f;
		FootFloatSpeed.Value = 0.3f;
		FootFloatAngleMagnitude.Value = 10f;
		FootFloatOffsetMagnitude.Value = 0.1f;
		FeetFloatVelocityForce.Value = 20f;
		FeetFloatVelocityDampeningSpeed.Value = 5f;
		MaxFeetVelocityOffset.Value = 0.5f;
		VelocityAverageRate.Value = 10f;
		HoverVelocityThreshold.Value = 1f;
		LeftHandRotationOffset.Value = floatQ.Identity;
		RightHandRotationOffset.Value = floatQ.Identity;
		GaitTransitionSpeed.Value = 4f;
		GaitMovementDirectionSmoothSpeed.Value = 4f;
		RigCollidersRadiusRatio.Value = 4f;
		// Any change to the collider drives or to the simplified collider drive forces
		// OnCommonUpdate to push the enable state again.
		_rigCollidersEnabledStates.Changed += delegate
		{
			_collidersActiveDirty = true;
		};
		_simplifiedColliderEnabled.Changed += delegate
		{
			_collidersActiveDirty = true;
		};
		HorizontalBodyAngle.Value = 30f;
		SupressWalkAnimationWhenHorizontal.Value = true;
		AlwaysUseTrackersWhenHorizontal.Value = true;
		HeadMaxFixDistance.Value = 0.025f;
	}

	/// <summary>
	/// Registers for input callbacks so BeforeInputUpdate runs, then picks random foot transition
	/// speeds.
	/// </summary>
	protected override void OnStart()
	{
		Input.RegisterInputEventReceiver(this);
		RandomizeTransitionSpeed();
		// If any of the six core nodes is missing, all six are looked up again on their proxies'
		// parents, matching the layout EnsurePoseNode builds.
		if (_leftFootNode.Target == null || _rightFootNode.Target == null || _leftHandNode.Target == null || _rightHandNode.Target == null || _pelvisNode.Target == null || _headNode.Target == null)
		{
			_leftHandNode.Target = _leftHandProxy.Target.Parent.GetComponent<AvatarPoseNode>();
			_rightHandNode.Target = _rightHandProxy.Target.Parent.GetComponent<AvatarPoseNode>();
			_leftFootNode.Target = _leftFootProxy.Target.Parent.GetComponent<AvatarPoseNode>();
			_rightFootNode.Target = _rightFootProxy.Target.Parent.GetComponent<AvatarPoseNode>();
			_headNode.Target = _headProxy.Target.Parent.GetComponent<AvatarPoseNode>();
			_pelvisNode.Target = _pelvisProxy.Target.Parent.GetComponent<AvatarPoseNode>();
		}
		if (_leftHandNode.Target != null)
		{
			_leftHandNode.Target.Node.Value = BodyNode.LeftWrist;
		}
		if (_rightHandNode.Target != null)
		{
			_rightHandNode.Target.Node.Value = BodyNode.RightWrist;
		}
		// Binds the pelvis weight drives to the solver's spine weights only if either one is
		// unbound and a solver is set.
		if (_pelvisPositionWeight.Target == null || _pelvisRotationWeight.Target == null)
		{
			if (IK.Target != null)
			{
				_pelvisPositionWeight.Target = IK.Target.Solver.spine.PelvisPositionWeight;
				_pelvisRotationWeight.Target = IK.Target.Solver.spine.PelvisRotationWeight;
			}
		}
		// Gives ForceRootHeight a value of 0 only when it has none, and leaves any existing value
		// as it is.
		if (IK.Target != null && !IK.Target.Solver.ForceRootHeight.Value.HasValue)
		{
			IK.Target.Solver.ForceRootHeight.Value = 0f;
		}
	}

	/// <summary>
	/// Makes sure all eleven proxy and pose node pairs exist with the right body node, then makes
	/// sure default knee proxies exist without moving them.
	/// </summary>
	private void EnsurePoseNodes()
	{
		EnsurePoseNode(_headProxy, _headNode, BodyNode.Head);
		EnsurePoseNode(_pelvisProxy, _pelvisNode, BodyNode.Hips);
		EnsurePoseNode(_chestProxy, _chestNode, BodyNode.Chest);
		EnsurePoseNode(_leftHandProxy, _leftHandNode, BodyNode.LeftWrist);
		EnsurePoseNode(_rightHandProxy, _rightHandNode, BodyNode.RightWrist);
		EnsurePoseNode(_leftElbowProxy, _leftElbowNode, BodyNode.LeftElbow);
		EnsurePoseNode(_rightElbowProxy, _rightElbowNode, BodyNode.RightElbow);
		EnsurePoseNode(_leftFootProxy, _leftFootNode, BodyNode.LeftAnkle);
		EnsurePoseNode(_rightFootProxy, _rightFootNode, BodyNode.RightAnkle);
		EnsurePoseNode(_leftKneeProxy, _leftKneeNode, BodyNode.LeftKnee);
		EnsurePoseNode(_rightKneeProxy, _rightKneeNode, BodyNode.RightKnee);
		EnsureDefaultKneeProxies(realign: false);
	}

	/// <summary>
	/// Elbows and knees get fixed names; every other node uses its enum name passed through
	/// BeautifyName.
	/// </summary>
	private string NodeName(BodyNode node)
	{
		return node switch
		{
			BodyNode.LeftElbow => "Left Elbow", 
			BodyNode.RightElbow => "Right Elbow", 
			BodyNode.LeftKnee => "Left Knee", 
			BodyNode.RightKnee => "Right Knee", 
			_ => node.ToString().BeautifyName(), 
		};
	}

	/// <summary>
	/// Creates a "&lt;Name&gt; Proxy" slot with a "Target" child when the proxy is missing, and
	/// attaches the pose node to the proxy's parent. The node type is set on every call, so an
	/// existing pose node is retyped to match.
	/// </summary>
	private AvatarPoseNode EnsurePoseNode(SyncRef<Slot> proxy, SyncRef<AvatarPoseNode> poseNode, BodyNode node)
	{
		if (proxy.Target == null)
		{
			proxy.Target = Slot.AddSlot(NodeName(node) + " Proxy").AddSlot("Target");
		}
		if (poseNode.Target == null)
		{
			poseNode.Target = proxy.Target.Parent.AttachComponent<AvatarPoseNode>();
		}
		poseNode.Target.Node.Value = node;
		return poseNode.Target;
	}

	/// <summary>
	/// Gives each foot its own speed so the two feet do not move in lockstep.
	/// </summary>
	private void RandomizeTransitionSpeed()
	{
		leftFootTransitionSpeed = RandomX.Range(MinFeetTransitionSpeed, MaxFeetTransitionSpeed);
		rightFootTransitionSpeed = RandomX.Range(MinFeetTransitionSpeed, MaxFeetTransitionSpeed);
	}

	/// <summary>
	/// Binds every target, offset and weight drive to the matching field on the given solver. After
	/// this, the solver's goals follow whatever values the drives supply.
	/// </summary>
	private void AssignDrives(VRIK ik)
	{
		_headTargetPos.Target = ik.Solver.spine.IKPositionHead;
		_headTargetRot.Target = ik.Solver.spine.IKRotationHead;
		_pelvisTargetPos.Target = ik.Solver.spine.IKPositionPelvis;
		_pelvisTargetRot.Target = ik.Solver.spine.IKRotationPelvis;
		_chestTargetPos.Target = ik.Solver.spine.GoalPositionChest;
		_leftHandTargetPos.Target = ik.Solver.leftArm.IKPosition;
		_leftHandTargetRot.Target = ik.Solver.leftArm.IKRotation;
		_rightHandTargetPos.Target = ik.Solver.rightArm.IKPosition;
		_rightHandTargetRot.Target = ik.Solver.rightArm.IKRotation;
		_leftElbowTargetPos.Target = ik.Solver.leftArm.BendGoalPosition;
		_rightElbowTargetPos.Target = ik.Solver.rightArm.BendGoalPosition;
		_leftFootTargetPos.Target = ik.Solver.leftLeg.IKPosition;
		_leftFootTargetRot.Target = ik.Solver.leftLeg.IKRotation;
		_rightFootTargetPos.Target = ik.Solver.rightLeg.IKPosition;
		_rightFootTargetRot.Target = ik.Solver.rightLeg.IKRotation;
		_leftKneeTargetPos.Target = ik.Solver.leftLeg.BendGoalPosition;
		_rightKneeTargetPos.Target = ik.Solver.rightLeg.BendGoalPosition;
		_leftFootOffset.Target = ik.Solver.locomotion.LeftFootOffset;
		_rightFootOffset.Target = ik.Solver.locomotion.RightFootOffset;
		_locomotionOffset.Target = ik.Solver.LocomotionPositionOffset;
		_locomotionWeight.Target = ik.Solver.locomotion.Weight;
		_chestWeight.Target = ik.Solver.spine.ChestGoalWeight;
		_leftElbowBendWeight.Target = ik.Solver.leftArm.BendGoalWeight;
		_rightElbowBendWeight.Target = ik.Solver.rightArm.BendGoalWeight;
		_leftLegPositionWeight.Target = ik.Solver.leftLeg.PositionWeight;
		_leftLegRotationWeight.Target = ik.Solver.leftLeg.RotationWeight;
		_rightLegPositionWeight.Target = ik.Solver.rightLeg.PositionWeight;
		_rightLegRotationWeight.Target = ik.Solver.rightLeg.RotationWeight;
		_leftKneeBendWeight.Target = ik.Solver.leftLeg.BendGoalWeight;
		_rightKneeBendWeight.Target = ik.Solver.rightLeg.BendGoalWeight;
	}

	/// <summary>
	/// Destroys every DestroyRoot component found under the given root.
	/// </summary>
	private void ClearDestroyRoots(Slot root)
	{
		List<DestroyRoot> destroyRoots = root.GetComponentsInChildren<DestroyRoot>();
		foreach (DestroyRoot destroyRoot in destroyRoots)
		{
			destroyRoot.Destroy();
		}
	}

	/// <summary>
	/// Adds hand posing to each side whose rig has fingers. Returns true when at least one side was
	/// set up, and false when neither had fingers.
	/// </summary>
	private bool SetupHands(BipedRig rig)
	{
		if (rig.HasLeftHandFingers)
		{
			SetupHand(rig, rig[BodyNode.LeftWrist], Chirality.Left);
		}
		if (rig.HasRightHandFingers)
		{
			SetupHand(rig, rig[BodyNode.RightWrist], Chirality.Right);
		}
		if (!rig.HasLeftHandFingers)
		{
			return rig.HasRightHandFingers;
		}
		return true;
	}

	/// <summary>
	/// The hand data assigner reads from the poser's PoseSource, so the poser has to be attached
	/// and given its fingers first.
	/// </summary>
	private void SetupHand(BipedRig rig, Slot hand, Chirality chirality)
	{
		HandPoser handPoser = hand.AttachComponent<HandPoser>();
		handPoser.Side.Value = chirality;
		handPoser.AssignFingers(rig);
		AvatarHandDataAssigner avatarHandDataAssigner = hand.AttachComponent<AvatarHandDataAssigner>();
		avatarHandDataAssigner.TargetReference.Target = handPoser.PoseSource;
		avatarHandDataAssigner.SetupFingerTouch();
	}

	private void GetFingerTip(BipedRig rig, Chirality chirality)
	{
	}

	/// <summary>
	/// Moves the target's parent onto the reference pose first and the target onto the bone pose
	/// second. The target keeps the bone's offset from the reference; in the reverse order, moving
	/// the parent would carry the target away again.
	/// </summary>
	private void SetReference(Slot target, Slot bone, Slot reference)
	{
		Slot parent = target.Parent;
		parent.GlobalPosition = reference.GlobalPosition;
		parent.GlobalRotation = reference.GlobalRotation;
		target.GlobalPosition = bone.GlobalPosition;
		target.GlobalRotation = bone.GlobalRotation;
	}

	/// <summary>
	/// Removes every capsule collider under the avatar and also removes its slot when that slot has
	/// no components left.
	/// </summary>
	private void CleanupOldBones()
	{
		List<CapsuleCollider> capsuleColliders = Slot.GetComponentsInChildren<CapsuleCollider>();
		foreach (CapsuleCollider capsuleCollider in capsuleColliders)
		{
			Slot slot = capsuleCollider.Slot;
			capsuleCollider.Destroy();
			if (slot.ComponentCount == 0)
			{
				slot.Destroy();
			}
		}
	}

	private void GetTerminalPoints(Slot root, List<BoneNode> hierarchies, List<float3> points)
	{
		foreach (BoneNode hierarchy in hierarchies)
		{
			GetTerminalPoints(root, hierarchy, isUnderRoot: false, points);
		}
	}

	/// <summary>
	/// Depth-first walk that collects the global positions of leaf bones at or below root. Once a
	/// node is found under root, the whole subtree counts. Leaves reached outside root add nothing,
	/// but the walk still descends through them.
	/// </summary>
	private void GetTerminalPoints(Slot root, BoneNode node, bool isUnderRoot, List<float3> points)
	{
		if (!isUnderRoot && node.bone.IsChildOf(root, includeSelf: true))
		{
			isUnderRoot = true;
		}
		if (node.children.Count == 0)
		{
			if (isUnderRoot)
			{
				points.Add(node.bone.GlobalPosition);
			}
			return;
		}
		foreach (BoneNode child in node.children)
		{
			GetTerminalPoints(root, child, isUnderRoot, points);
		}
	}

	/// <summary>
	/// Turns the end bone's position into root-local space and hands it to the local-point
	/// overload.
	/// </summary>
	private void SetupCapsuleBone(Slot root, Slot end, float radiusRatio)
	{
		float3 localPoint = root.GlobalPointToLocal(end.GlobalPosition);
		SetupCapsuleBone(root, localPoint, radiusRatio);
	}

	/// <summary>
	/// Saves the hand proxies' current local rotations; ComputeHandOffsets falls back to these
	/// saved values.
	/// </summary>
	public void UpdateHandOffsets()
	{
		LeftHandRotationOffset.Value = _leftHandProxy.Target.LocalRotation;
		RightHandRotationOffset.Value = _rightHandProxy.Target.LocalRotation;
	}

	/// <summary>
	/// An avatar equipped by the local user is solved in BeforeInputUpdate instead, so this update
	/// solves only the other case.
	/// </summary>
	protected override void OnCommonUpdate()
	{
		if (!IsEquipped || !IsUnderLocalUser)
		{
			IK.Target?.SolveIK();
		}
		bool collidersActive;
		// Rescales only when the user height or clamped compensation changed since the last
		// rescale, and only for heights above 0.8, which filters out unset or bogus readings.
		if (IsEquipped && IsUnderLocalUser && (InputInterface.UserHeight != _lastHeadHeight || _lastHeightCompensation != ActualHeightCompensation) && InputInterface.UserHeight > 0.8f)
		{
			RescaleAvatar(Slot.ActiveUserRoot, InputInterface.UserHeight, rescaleUser: false);
		}
		if (IsUnderLocalUser)
		{
			collidersActive = true;
		}
		else
		{
			// For a remote avatar, uses the distance from its user to the local user's head. With
			// no user root, it uses the head node's distance to the local user's head. With no
			// local user either, it uses MaxValue, which keeps the colliders off.
			float x = ((Slot.ActiveUserRoot != null) ? Slot.ActiveUserRoot.ActiveUser.DistanceToLocalUserHead : ((LocalUserRoot == null) ? float.MaxValue : MathX.Distance(_headNode.Target.Slot.GlobalPosition, LocalUserRoot.HeadPosition)));
			// Activation radius is the avatar's global height times half the radius ratio; with
			// height 1.8 at scale 1 and ratio 4, that gives 1.8 × 0.5 × 4 = 3.6.
			float colliderRadius = Slot.LocalScaleToGlobal(AvatarHeight) * 0.5f * RigCollidersRadiusRatio.Value;
			collidersActive = x <= colliderRadius;
		}
		if (collidersActive != _lastCollidersActive)
		{
			_lastCollidersActive = collidersActive;
			_collidersActiveDirty = true;
		}
		// The collider fields are written only when something changed, not every frame.
		if (!_collidersActiveDirty)
		{
			return;
		}
		_collidersActiveDirty = false;
		if (_simplifiedColliderEnabled.Target != null)
		{
			// The simplified collider is always the opposite of the rig colliders, so exactly one
			// of the two representations is active.
			_simplifiedColliderEnabled.Target.Value = !_lastCollidersActive;
		}
		foreach (FieldDrive<bool> rigCollidersEnabledState in _rigCollidersEnabledStates)
		{
			if (rigCollidersEnabledState.Target != null)
			{
				rigCollidersEnabledState.Target.Value = _lastCollidersActive;
			}
		}
	}

	/// <summary>
	/// A hit counts as the avatar's own when it is the bone or lies under it; a missing bone never
	/// matches.
	/// </summary>
	private bool ShouldIgnoreCollider(Slot boneRoot, Slot hit)
	{
		if (boneRoot != null)
		{
			return hit.IsChildOf(boneRoot, includeSelf: true);
		}
		return false;
	}

	/// <summary>
	/// Checks the torso and both full legs, from thigh down to toes, and stops at the first match.
	/// Arm and head bones are not checked.
	/// </summary>
	private bool ShouldIgnoreCollider(IKSolverVR.References bones, Slot hit)
	{
		if (ShouldIgnoreCollider(bones.pelvis, hit))
		{
			return true;
		}
		if (ShouldIgnoreCollider(bones.spine, hit))
		{
			return true;
		}
		if (ShouldIgnoreCollider(bones.leftThigh, hit))
		{
			return true;
		}
		if (ShouldIgnoreCollider(bones.leftCalf, hit))
		{
			return true;
		}
		if (ShouldIgnoreCollider(bones.leftFoot, hit))
		{
			return true;
		}
		if (ShouldIgnoreCollider(bones.leftToes, hit))
		{
			return true;
		}
		if (ShouldIgnoreCollider(bones.rightThigh, hit))
		{
			return true;
		}
		if (ShouldIgnoreCollider(bones.rightCalf, hit))
		{
			return true;
		}
		if (ShouldIgnoreCollider(bones.rightFoot, hit))
		{
			return true;
		}
		if (ShouldIgnoreCollider(bones.rightToes, hit))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Wraps the angle into 0..2π, then squeezes the ground share of the cycle into 0..π and the
	/// rest into π..2π. With a ground ratio of 0.55, an angle of π maps to about 0.909π, and 1.5π
	/// maps to π + (0.4/0.9)π ≈ 1.444π.
	/// </summary>
	private float ProcessGaitAngle(float angle)
	{
		angle = MathX.Repeat(angle, MathX.PI * 2f);
		float groundPhaseEnd = _cycleGroundRatio * (MathX.PI * 2f);
		if (angle < groundPhaseEnd)
		{
			return MathX.InverseLerp(0f, groundPhaseEnd, angle) * MathX.PI;
		}
		return MathX.InverseLerp(groundPhaseEnd, MathX.PI * 2f, angle) * MathX.PI + MathX.PI;
	}

	/// <summary>
	/// Uses the begin height when the foot's cycle z is positive and the end height otherwise, then
	/// maps y from that height up to 1; with a height of -0.2 and y = 0.4, the result is 0.6 / 1.2
	/// = 0.5.
	/// </summary>
	private float ComputeRaiseProgress(in float3 footCyclePosition)
	{
		if (footCyclePosition.z > 0f)
		{
			return MathX.InverseLerp(_footRaiseBeginHeight, 1f, footCyclePosition.y);
		}
		return MathX.InverseLerp(_footRaiseEndHeight, 1f, footCyclePosition.y);
	}

	/// <summary>
	/// Runs the per-frame avatar update inside the component's update scope before the solver runs.
	/// </summary>
	[SyncMethod(typeof(Delegate), null)]
	private void OnPreSolve()
	{
		if (_updateAvatar == null)
		{
			_updateAvatar = UpdateAvatar;
		}
		RunInUpdateScope(_updateAvatar);
	}

	/// <summary>
	/// Changes a head pose given in the local user root's space into the head bone's parent space
	/// by passing it through the rig. The pose is briefly written to the head node slot, the head
	/// proxy's global pose is read back, and the node's original local pose is then put back. The
	/// original has to be captured first, and each write is wrapped in a nested update of HeadNode.
	/// </summary>
	[SyncMethod(typeof(AvatarHeadPoseFilter), new string[] { })]
	public void FilterAvatarHeadPose(ref float3 position, ref floatQ rotation)
	{
		position = LocalUserRoot.Slot.LocalPointToSpace(in position, Slot);
		rotation = LocalUserRoot.Slot.LocalRotationToSpace(in rotation, Slot);
		float3 localPosition = HeadNode.Slot.LocalPosition;
		floatQ localRotation = HeadNode.Slot.LocalRotation;
		World.UpdateManager.NestCurrentlyUpdating(HeadNode);
		HeadNode.Slot.LocalPosition = position;
		HeadNode.Slot.LocalRotation = rotation;
		World.UpdateManager.PopCurrentlyUpdating(HeadNode);
		position = _headProxy.Target.GlobalPosition;
		rotation = _headProxy.Target.GlobalRotation;
		Slot target = IK.Target.Solver.BoneReferences.head.Target;
		position = target.Parent.GlobalPointToLocal(in position);
		rotation = target.Parent.GlobalRotationToLocal(in rotation);
		World.UpdateManager.NestCurrentlyUpdating(HeadNode);
		HeadNode.Slot.LocalPosition = localPosition;
		HeadNode.Slot.LocalRotation = localRotation;
		World.UpdateManager.PopCurrentlyUpdating(HeadNode);
	}

	/// <summary>
	/// After the avatar is rescaled, a manual equip also resizes the user when their global head
	/// height differs from the pre-equip avatar height by at least the threshold. Example:
	/// pre-equip 1.6, scale 1, head 1.8 gives a difference of 0.2, so the scale becomes 1.6/1.8 ≈
	/// 0.889. The recorded values stop OnCommonUpdate from repeating the rescale.
	/// </summary>
	private void RescaleAvatar(UserRoot userRoot, float headHeight, bool rescaleUser)
	{
		RescaleAvatar(userRoot.Slot, headHeight);
		float userHeight = userRoot.GlobalScale * headHeight;
		if (rescaleUser && MathX.Abs(userHeight - _preEquipHeight) >= UserResizeThreshold.Value)
		{
			userRoot.GlobalScale *= _preEquipHeight / userHeight;
		}
		_lastHeadHeight = headHeight;
		_lastHeightCompensation = ActualHeightCompensation;
	}

	/// <summary>
	/// Must run before OnEquip rescales the avatar, since it captures the old global height.
	/// </summary>
	public void OnPreEquip(AvatarObjectSlot slot)
	{
		_preEquipHeight = Slot.LocalScaleToGlobal(AvatarHeight);
	}

	/// <summary>
	/// Takes the head height from the user root, or from input height for the local user when that
	/// is above 0.8. Heights below 0.2 are logged and replaced with 1.75. The user is resized only
	/// for a manual equip. Pointing both solver spaces at the user root also makes ScaleAdjustment
	/// use the avatar's local scale.
	/// </summary>
	public void OnEquip(AvatarObjectSlot slot)
	{
		UserRoot activeUserRoot = slot.Slot.ActiveUserRoot;
		AvatarManager avatarManager = activeUserRoot.GetRegisteredComponent<AvatarManager>();
		_locomotionController.Target = activeUserRoot.GetRegisteredComponent<LocomotionController>();
		SetControllerHandOffsets();
		float headHeight = activeUserRoot.LocalHeadPosition.y;
		if (activeUserRoot.ActiveUser == LocalUser && InputInterface.UserHeight > 0.8f)
		{
			headHeight = InputInterface.UserHeight;
		}
		if (headHeight < 0.2f)
		{
			UniLog.Warning("HeadHeight smaller than 0.2! Value: " + headHeight, true);
			headHeight = 1.75f;
		}
		RescaleAvatar(activeUserRoot, headHeight, avatarManager.IsEquippingManually);
		IK.Target.Solver.SimulationSpace.Target = activeUserRoot.Slot;
		IK.Target.Solver.OffsetSpace.Target = activeUserRoot.Slot;
	}

	/// <summary>
	/// Records the root and thigh positions for the next frame, corrects the head for the local
	/// wearer, and then turns the toe (or foot) bones to match the foot proxies so the solved feet
	/// face the tracked direction.
	/// </summary>
	[SyncMethod(typeof(Delegate), null)]
	private void OnPostSolve()
	{
		IKSolverVR solver = IK.Target.Solver;
		Slot offsetSpace = solver.GetOffsetSpace();
		lastRootPosition = MovementSpace.GlobalPointToLocal(MovementReference.GlobalPosition);
		_lastLeftThighPosition = offsetSpace.GlobalPointToLocal(solver.BoneReferences.leftThigh.Target.GlobalPosition);
		_lastRightThighPosition = offsetSpace.GlobalPointToLocal(solver.BoneReferences.rightThigh.Target.GlobalPosition);
		if (IsEquipped && IsUnderLocalUser)
		{
			FixHead();
		}
		if (IsEquipped)
		{
			Slot leftToesOrFoot = IK.Target?.Solver.BoneReferences.LeftToesOrFoot;
			Slot rightToesOrFoot = IK.Target.Solver.BoneReferences.RightToesOrFoot;
			if (leftToesOrFoot != null)
			{
				leftToesOrFoot.GlobalRotation = _leftFootProxy.Target.GlobalRotation;
			}
			if (rightToesOrFoot != null)
			{
				rightToesOrFoot.GlobalRotation = _rightFootProxy.Target.GlobalRotation;
			}
		}
	}

	/// <summary>
	/// Forward is the cross of the thumb axis and the wrist-to-palm axis, which completes the
	/// hand's basis.
	/// </summary>
	private void GetHandVectors(Chirality side, out float3 up, out float3 right, out float3 forward)
	{
		IKSolverVR.Arm arm = ((side == Chirality.Left) ? IK.Target.Solver.leftArm : IK.Target.Solver.rightArm);
		up = arm.WristToPalmAxis.Value;
		right = arm.PalmToThumbAxis.Value;
		forward = MathX.Cross(in right, in up);
	}

	/// <summary>
	/// Places each hand proxy at its node's origin with only a rotation offset.
	/// </summary>
	private void SetControllerHandOffsets()
	{
		ComputeHandOffsets(out var leftHandOffset, out var rightHandOffset);
		_leftHandProxy.Target.LocalPosition = float3.Zero;
		_leftHandProxy.Target.LocalRotation = leftHandOffset;
		_rightHandProxy.Target.LocalPosition = float3.Zero;
		_rightHandProxy.Target.LocalRotation = rightHandOffset;
	}

	/// <summary>
	/// Works out the rotation that takes the hand basis (looking along wrist-to-palm with the thumb
	/// axis up) onto the default forward/up basis. If the computed offset differs from the stored
	/// offset by more than 15 degrees, the stored value is used instead.
	/// </summary>
	private void ComputeHandOffsets(out floatQ leftHandOffset, out floatQ rightHandOffset)
	{
		GetHandVectors(Chirality.Left, out var leftHandUp, out var leftHandRight, out var leftHandForward);
		GetHandVectors(Chirality.Right, out var rightHandUp, out var rightHandRight, out var rightHandForward);
		floatQ leftHandRotation = floatQ.LookRotation(in leftHandUp, in leftHandRight);
		leftHandOffset = floatQ.FromToRotation(leftHandRotation, floatQ.LookRotation(in float3.Forward, in float3.Up));
		floatQ rightHandRotation = floatQ.LookRotation(in rightHandUp, in rightHandRight);
		rightHandOffset = floatQ.FromToRotation(rightHandRotation, floatQ.LookRotation(in float3.Forward, in float3.Up));
		if (MathX.Angle(in leftHandOffset, LeftHandRotationOffset.Value) > 15f)
		{
			leftHandOffset = LeftHandRotationOffset;
		}
		if (MathX.Angle(in rightHandOffset, RightHandRotationOffset.Value) > 15f)
		{
			rightHandOffset = RightHandRotationOffset;
		}
	}

	/// <summary>
	/// Resets the rig, puts the pelvis and foot nodes on their bones facing the root's forward, and
	/// moves proxies onto the bones. A proxy is moved when it has never been calibrated, or when it
	/// is farther than the given angle or distance; a null threshold skips that check. OnLoading
	/// calls this with 30 degrees and 0.15.
	/// </summary>
	public void ComputeDefaultFullBodyCalibration(float? keepAngle, float? keepDistance)
	{
		IK.Target.ResetTransforms();
		IKSolverVR.References boneReferences = IK.Target.Solver.BoneReferences;
		Slot rootBone = boneReferences.root.Target;
		Slot pelvis = boneReferences.pelvis.Target;
		Slot leftFoot = boneReferences.leftFoot.Target;
		Slot rightFoot = boneReferences.rightFoot.Target;
		Slot leftToesOrFoot = boneReferences.LeftToesOrFoot;
		Slot rightToesOrFoot = boneReferences.RightToesOrFoot;
		Slot leftThigh = boneReferences.leftThigh.Target;
		Slot rightThigh = boneReferences.rightThigh.Target;
		Slot pelvisProxy = _pelvisProxy.Target;
		Slot pelvisNode = _pelvisNode.Target.Slot;
		Slot leftFootProxy = _leftFootProxy.Target;
		Slot leftFootNode = _leftFootNode.Target.Slot;
		Slot rightFootProxy = _rightFootProxy.Target;
		Slot rightFootNode = _rightFootNode.Target.Slot;
		float3 forward = rootBone.LocalDirectionToGlobal(float3.Forward);
		float3 up = rootBone.LocalDirectionToGlobal(float3.Up);
		floatQ globalRotation = floatQ.LookRotation(in forward, in up);
		// The pelvis node sits at the average of the pelvis and both thighs, not at the pelvis
		// bone alone.
		pelvisNode.GlobalPosition = MathX.Average(pelvis.GlobalPosition, leftThigh.GlobalPosition, rightThigh.GlobalPosition);
		pelvisNode.GlobalRotation = globalRotation;
		float pelvisAngle = MathX.Angle(pelvis.GlobalRotation, pelvisProxy.GlobalRotation);
		float pelvisDistance = MathX.Distance(pelvis.GlobalPosition, pelvisProxy.GlobalPosition);
		if (!PelvisCalibrated.Value || (keepAngle.HasValue && pelvisAngle > keepAngle.Value) || (keepDistance.HasValue && pelvisDistance > keepDistance.Value))
		{
			pelvisProxy.GlobalPosition = pelvis.GlobalPosition;
			pelvisProxy.GlobalRotation = pelvis.GlobalRotation;
		}
		bool footProxyMoved = false;
		leftFootNode.GlobalPosition = leftFoot.GlobalPosition;
		leftFootNode.GlobalRotation = globalRotation;
		// Feet are compared and snapped against the toes when they exist and the foot otherwise,
		// while the foot node itself sits on the foot bone.
		float leftFootAngle = MathX.Angle(leftToesOrFoot.GlobalRotation, leftFootProxy.GlobalRotation);
		float leftFootDistance = MathX.Distance(leftToesOrFoot.GlobalPosition, leftFootProxy.GlobalPosition);
		if (!FeetCalibrated.Value || (keepAngle.HasValue && leftFootAngle > keepAngle.Value) || (keepDistance.HasValue && leftFootDistance > keepDistance.Value))
		{
			leftFootProxy.GlobalPosition = leftToesOrFoot.GlobalPosition;
			leftFootProxy.GlobalRotation = leftToesOrFoot.GlobalRotation;
			footProxyMoved = true;
		}
		rightFootNode.GlobalPosition = rightFoot.GlobalPosition;
		rightFootNode.GlobalRotation = globalRotation;
		float rightFootAngle = MathX.Angle(rightToesOrFoot.GlobalRotation, rightFootProxy.GlobalRotation);
		float rightFootDistance = MathX.Distance(rightToesOrFoot.GlobalPosition, rightFootProxy.GlobalPosition);
		if (!FeetCalibrated.Value || (keepAngle.HasValue && rightFootAngle > keepAngle.Value) || (keepDistance.HasValue && rightFootDistance > keepDistance.Value))
		{
			rightFootProxy.GlobalPosition = rightToesOrFoot.GlobalPosition;
			rightFootProxy.GlobalRotation = rightToesOrFoot.GlobalRotation;
			footProxyMoved = true;
		}
		PelvisCalibrated.Value = true;
		FeetCalibrated.Value = true;
		// Knee defaults are realigned only when a foot proxy actually moved, so they keep matching
		// the feet.
		if (footProxyMoved)
		{
			EnsureDefaultKneeProxies(realign: true);
		}
	}

	/// <summary>
	/// Applies each upgrade whose version threshold is above the saved type version, so very old
	/// data receives every step in sequence. Each step is scheduled through RunSynchronously
	/// instead of running during the load itself.
	/// </summary>
	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		int typeVersion = control.GetTypeVersion(GetType());
		if (typeVersion < 3)
		{
			RunSynchronously(delegate
			{
				IK.Target.Solver.PlantFeet.Value = false;
				FootFloatOffsetMagnitude.Value *= 0.5f;
				FeetHoverHeight.Value *= 0.5f;
				MaxFeetVelocityOffset.Value *= 0.5f;
				SetupDefaultGaits();
			});
		}
		if (typeVersion < 4)
		{
			RunSynchronously(delegate
			{
				CleanupOldBones();
				GenerateOptimizedColliders();
			});
		}
		if (typeVersion < 5)
		{
			RunSynchronously(UpgradeFromVersion5);
		}
		if (typeVersion < 6)
		{
			RunSynchronously(delegate
			{
				BipedRig componentInChildrenOrParents = Slot.GetComponentInChildrenOrParents<BipedRig>();
				if (componentInChildrenOrParents == null)
				{
					UniLog.Warning("Cannot upgrade BipedRig with hands - couldn't find it in the hierarchy");
				}
				else
				{
					componentInChildrenOrParents.DetectHandRigs();
					SetupHands(componentInChildrenOrParents);
				}
			});
		}
		if (typeVersion < 8)
		{
			RunSynchronously(delegate
			{
				ClearDestroyRoots(Slot);
			});
		}
		if (typeVersion < 9)
		{
			RunSynchronously(delegate
			{
				AssignDrives(IK.Target);
				IK.Target.Solver.spine.BodyPosStiffness.Value = 1f;
			});
		}
		if (typeVersion < 10)
		{
			RunSynchronously(delegate
			{
				EnsureDefaultKneeProxies(realign: false);
				IK.Target.Solver.spine.BodyPosStiffness.Value = 1f;
			});
		}
		// Queued ahead of the version 11 calibration, so the pose nodes that calibration reads
		// already exist.
		if (typeVersion < 12)
		{
			RunSynchronously(delegate
			{
				AssignDrives(IK.Target);
				EnsurePoseNodes();
			});
		}
		if (typeVersion < 11)
		{
			RunSynchronously(delegate
			{
				ComputeDefaultFullBodyCalibration(30f, 0.15f);
			});
		}
		if (typeVersion < 12)
		{
			RunSynchronously(delegate
			{
				// Only an exact stored value of 1.05 is replaced; any other compensation is kept.
				if (HeightCompensation.Value == 1.05f)
				{
					HeightCompensation.Value = 0.95f;
				}
			});
		}
		if (typeVersion < 17)
		{
			RunSynchronously(delegate
			{
				if (IK.Target != null)
				{
					IK.Target.AutoUpdate.Value = false;
				}
			});
		}
		// Runs on every load regardless of version: deletes direct child slots whose name contains
		// the given text (case-insensitive) and that hold a ProtoFlux node.
		RunSynchronously(delegate
		{
			List<Slot> toDelete = Pool.BorrowList<Slot>();
			Slot.ForeachChild(delegate(Slot s)
			{
				if (s.Name != null && s.Name.IndexOf("vigen", StringComparison.InvariantCultureIgnoreCase) >= 0 && s.GetComponentInChildren<ProtoFlux.ProtoFluxNode>() != null)
				{
					toDelete.Add(s);
				}
			});
			foreach (Slot item in toDelete)
			{
				item.Destroy(sendDestroyingEvent: false);
			}
			Pool.Return(ref toDelete);
		});
		if (typeVersion < 18)
		{
			RunSynchronously(InitializeHaptics);
		}
		if (typeVersion < 20)
		{
			RunSynchronously(delegate
			{
				// Destroys leg haptic mappers marked Left under the right upper leg, then rebuilds
				// the haptics.
				foreach (LegHapticPointMapper item in IK.Target.Solver.BoneReferences[BodyNode.RightUpperLeg].GetComponentsInChildren((LegHapticPointMapper m) => m.Side.Value == Chirality.Left))
				{
					item.Slot.Destroy();
				}
				InitializeHaptics();
			});
		}
		if (typeVersion < 21)
		{
			RunSynchronously(delegate
			{
				foreach (FieldDrive<bool> rigCollidersEnabledState in _rigCollidersEnabledStates)
				{
					// Each rig collider enable drive's nearest parent collider is switched to
					// Static.
					Collider collider = rigCollidersEnabledState.Target.FindNearestParent<Collider>();
					if (collider != null)
					{
						collider.Type.Value = ColliderType.Static;
					}
				}
			});
		}
		if (typeVersion < 22)
		{
			RunSynchronously(InitializeHaptics);
		}
		if (typeVersion < 23)
		{
			RunSynchronously(InitializeFacetAnchors);
		}
		if (typeVersion < 24)
		{
			RunSynchronously(InitializeLocomotionColliders);
		}
		if (typeVersion < 25)
		{
			RunSynchronously(InitializeLocomotionMetrics);
		}
	}

	/// <summary>
	/// Adds a tag haptics slot only when none exists, so repeated upgrades do not stack copies.
	/// </summary>
	private void InitTagHaptics()
	{
		if (Slot.GetComponentInChildren<TagHapticPointMapper>() != null)
		{
			return;
		}
		Slot slot = Slot.AddSlot("Tag Haptics");
		slot.AttachComponent<TagHapticPointMapper>();
	}

	private void InitializeHaptics()
	{
		IKSolverVR.References boneReferences = IK.Target.Solver.BoneReferences;
		InitTagHaptics();
		InitHeadHaptics(boneReferences);
		InitTorsoHaptics(boneReferences);
		InitArmHaptics(boneReferences, Chirality.Left);
		InitArmHaptics(boneReferences, Chirality.Right);
		InitLegHaptics(boneReferences, Chirality.Left);
		InitLegHaptics(boneReferences, Chirality.Right);
	}

	/// <summary>
	/// Puts body colliders on the pelvis and both upper arms, sets each arm collider to be ignored
	/// by its own hand, and blocks both hands.
	/// </summary>
	private void InitializeLocomotionColliders()
	{
		IKSolverVR.References boneReferences = IK.Target.Solver.BoneReferences;
		Slot pelvis = boneReferences.pelvis.Target;
		Slot leftUpperArm = boneReferences.leftUpperArm.Target;
		Slot rightUpperArm = boneReferences.rightUpperArm.Target;
		Slot leftHand = boneReferences.leftHand.Target;
		Slot rightHand = boneReferences.rightHand.Target;
		pelvis.AttachComponent<LocomotionAnimationBodyCollider>();
		LocomotionAnimationBodyCollider leftArmCollider = leftUpperArm.AttachComponent<LocomotionAnimationBodyCollider>();
		LocomotionAnimationBodyCollider rightArmCollider = rightUpperArm.AttachComponent<LocomotionAnimationBodyCollider>();
		leftArmCollider.IgnoreForLeftHand.Value = true;
		rightArmCollider.IgnoreForRightHand.Value = true;
		leftHand.AttachComponent<LocomotionAnimationColliderBlock>();
		rightHand.AttachComponent<LocomotionAnimationColliderBlock>();
	}

	private void InitializeFacetAnchors()
	{
		IKSolverVR.References boneReferences = IK.Target.Solver.BoneReferences;
		InitializeHandFacetAnchors(boneReferences, Chirality.Left);
		InitializeHandFacetAnchors(boneReferences, Chirality.Right);
		InitializeForearmFacetAnchors(boneReferences, Chirality.Left);
		InitializeForearmFacetAnchors(boneReferences, Chirality.Right);
	}

	/// <summary>
	/// Minimum velocities of 0.35, 3 and 8 separate the gaits, while the ground share of the cycle
	/// falls from 0.55 to 0.3 to 0.15 as speed rises.
	/// </summary>
	private void SetupDefaultGaits()
	{
		Gaits.Clear();
		Gait walkGait = Gaits.Add();
		Gait runGait = Gaits.Add();
		Gait sprintGait = Gaits.Add();
		walkGait.MinimumVelocity.Value = 0.35f;
		walkGait.FeetRange.Value = new float2(0.15f, 0.05f);
		walkGait.CycleFeetSeparation.Value = 180f;
		walkGait.CycleGroundRatio.Value = 0.55f;
		walkGait.FootRaiseBeginHeight.Value = -0.2f;
		walkGait.FootRaiseEndHeight.Value = -0.2f;
		walkGait.FootRestAngle.Value = 0f;
		walkGait.FootRaiseAngle.Value = 10f;
		walkGait.FeetSlipRatio.Value = 0.2f;
		walkGait.ForwardOffset.Value = -0.07f;
		runGait.MinimumVelocity.Value = 3f;
		runGait.FeetRange.Value = new float2(0.2f, 0.1f);
		runGait.CycleFeetSeparation.Value = 140f;
		runGait.CycleGroundRatio.Value = 0.3f;
		runGait.FootRaiseBeginHeight.Value = -0.5f;
		runGait.FootRaiseEndHeight.Value = -0.5f;
		runGait.FootRestAngle.Value = 15f;
		runGait.FootRaiseAngle.Value = 40f;
		runGait.FeetSlipRatio.Value = 0.8f;
		runGait.ForwardOffset.Value = -0.1f;
		runGait.SpeedRatio.Value = 0.75f;
		sprintGait.MinimumVelocity.Value = 8f;
		sprintGait.FeetRange.Value = new float2(0.2f, 0.15f);
		sprintGait.CycleFeetSeparation.Value = 100f;
		sprintGait.CycleGroundRatio.Value = 0.15f;
		sprintGait.FootRaiseBeginHeight.Value = -0.5f;
		sprintGait.FootRaiseEndHeight.Value = -0.5f;
		sprintGait.FootRestAngle.Value = 15f;
		sprintGait.FootRaiseAngle.Value = 40f;
		sprintGait.FeetSlipRatio.Value = 0.9f;
		sprintGait.ForwardOffset.Value = -0.1f;
		sprintGait.SpeedRatio.Value = 0.5f;
	}

	/// <summary>
	/// Builds the default inspector and adds a button that runs the hand setup.
	/// </summary>
	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		ui.Button("Run Hand Setup", OnRunHandSetup);
	}

	/// <summary>
	/// Disables the button after one attempt and shows in its label whether either hand could be
	/// set up.
	/// </summary>
	[SyncMethod(typeof(Delegate), null)]
	private void OnRunHandSetup(IButton button, ButtonEventData eventData)
	{
		BipedRig componentInChildrenOrParents = Slot.GetComponentInChildrenOrParents<BipedRig>();
		if (componentInChildrenOrParents == null)
		{
			UniLog.Warning("Cannot upgrade BipedRig with hands - couldn't find it in the hierarchy");
			return;
		}
		componentInChildrenOrParents.DetectHandRigs();
		if (SetupHands(componentInChildrenOrParents))
		{
			button.LabelText = "Setup Complete";
		}
		else
		{
			button.LabelText = "Setup Failed!";
		}
		button.Enabled = false;
	}

	/// <summary>
	/// For the local user, a newly added tracked node is equipped onto the matching pose node when
	/// that node allows it. Body nodes without a case, including left toes and right upper leg, are
	/// ignored.
	/// </summary>
	public void OnBodyNodeAdded(BodyNode node, AvatarObjectSlot slot)
	{
		if (!IsUnderLocalUser)
		{
			return;
		}
		switch (node)
		{
		case BodyNode.LeftAnkle:
			if (_leftFootNode.Target.CanEquip)
			{
				slot.Equip(_leftFootNode.Target);
			}
			break;
		case BodyNode.RightAnkle:
			if (_rightFootNode.Target.CanEquip)
			{
				slot.Equip(_rightFootNode.Target);
			}
			break;
		case BodyNode.LeftElbow:
			if (_leftElbowNode.Target.CanEquip)
			{
				slot.Equip(_leftElbowNode.Target);
			}
			break;
		case BodyNode.RightElbow:
			if (_rightElbowNode.Target.CanEquip)
			{
				slot.Equip(_rightElbowNode.Target);
			}
			break;
		case BodyNode.LeftKnee:
			if (_leftKneeNode.Target.CanEquip)
			{
				slot.Equip(_leftKneeNode.Target);
			}
			break;
		case BodyNode.RightKnee:
			if (_rightKneeNode.Target.CanEquip)
			{
				slot.Equip(_rightKneeNode.Target);
			}
			break;
		case BodyNode.Hips:
			if (_pelvisNode.Target.CanEquip)
			{
				slot.Equip(_pelvisNode.Target);
			}
			break;
		case BodyNode.Chest:
			if (_chestNode.Target.CanEquip)
			{
				slot.Equip(_chestNode.Target);
			}
			break;
		case BodyNode.LeftToes:
		case BodyNode.RightUpperLeg:
			break;
		}
	}

	/// <summary>
	/// Solves IK ahead of input processing for the local wearer; OnCommonUpdate handles every other
	/// case.
	/// </summary>
	public void BeforeInputUpdate()
	{
		if (IsEquipped && IsUnderLocalUser)
		{
			IK.Target?.SolveIK();
		}
	}

	public void AfterInputUpdate()
	{
	}
}
