using Elements.Core;
using FenrefenEngine.CommonAvatar;
using Renderite.Shared;

namespace FenrefenEngine.FinalIK;

/// <summary>
/// The avatar side of the full body IK: before each solve the proxies of the pose nodes (the
/// user's head, hands and trackers) become the IK targets, with the weights of what is tracked;
/// feet without trackers are left to the solver's locomotion. After the solve the head is fixed to
/// the view.
/// </summary>
public partial class VRIKAvatar
{
	/// <summary>
	/// Where the neck is from the tracked head, for the local user wearing this avatar.
	/// </summary>
	public float3? NeckOffset
	{
		get
		{
			if (!IsEquipped || !IsUnderLocalUser || IK.Target == null || _headProxy.Target == null)
			{
				return null;
			}
			IKSolverVR.References references = IK.Target.Solver.BoneReferences;
			Slot neck = references.neck.Target ?? references.head.Target?.Parent;
			if (neck == null)
			{
				return null;
			}
			return _headProxy.Target.GlobalPointToLocal(neck.GlobalPosition);
		}
	}

	/// <summary>
	/// Attached beside a VRIK whose bones are set, the avatar sets itself up: the pose nodes and
	/// their proxies (each proxy's target holds where the bone sits from the tracked node), the
	/// drives of the IK targets, the gaits, colliders, haptics and anchors; the IK then solves
	/// when this avatar says.
	/// </summary>
	protected override void OnAttach()
	{
		base.OnAttach();
		VRIK ik = Slot.GetComponent<VRIK>();
		if (ik == null || !ik.Solver.BoneReferences.isFilled)
		{
			return;
		}
		IK.Target = ik;
		IKSolverVR.References references = ik.Solver.BoneReferences;
		// The bones are at rest now: that is the pose the solver puts them back in.
		ik.Solver.StoreDefaultLocalState();
		Slot root = references.root.Target;
		ik.AutoUpdate.Value = false;
		ik.OnPreSolve.Target = OnPreSolve;
		ik.OnPostSolve.Target = OnPostSolve;
		AvatarHeight.Value = root.GlobalScaleToLocal(MathX.Dot(references.head.Target.GlobalPosition - root.GlobalPosition, root.LocalDirectionToGlobal(float3.Up)));
		EnsurePoseNodes();
		AssignDrives(ik);
		SetReference(_headProxy.Target, references.head.Target, references.head.Target);
		SetReference(_leftHandProxy.Target, references.leftHand.Target, references.leftHand.Target);
		SetReference(_rightHandProxy.Target, references.rightHand.Target, references.rightHand.Target);
		SetReference(_chestProxy.Target, references.chest.Target ?? references.spine.Target, references.chest.Target ?? references.spine.Target);
		SetReference(_leftElbowProxy.Target, references.leftForearm.Target, references.leftForearm.Target);
		SetReference(_rightElbowProxy.Target, references.rightForearm.Target, references.rightForearm.Target);
		SetReference(_leftKneeProxy.Target, references.leftCalf.Target, references.leftCalf.Target);
		SetReference(_rightKneeProxy.Target, references.rightCalf.Target, references.rightCalf.Target);
		UpdateHandOffsets();
		ComputeDefaultFullBodyCalibration(null, null);
		SetupDefaultGaits();
		GenerateOptimizedColliders();
		InitializeHaptics();
		InitializeFacetAnchors();
		InitializeLocomotionColliders();
		InitializeLocomotionMetrics();
	}

	public void OnDequip(AvatarObjectSlot slot)
	{
		_locomotionController.Target = null;
		// Unworn, the avatar solves in its own space again.
		if (IK.Target != null)
		{
			IK.Target.Solver.SimulationSpace.Target = null;
			IK.Target.Solver.OffsetSpace.Target = null;
		}
	}

	private static bool IsTracked(AvatarPoseNode node)
	{
		AvatarObjectSlot slot = node?.EquippingSlot;
		if (slot != null && slot.IsActive.Value)
		{
			return slot.IsTracking.Value;
		}
		return false;
	}

	private static void Write<T>(FieldDrive<T> drive, T value)
	{
		if (drive.IsLinkValid)
		{
			drive.Target.Value = value;
		}
	}

	private static void WritePose(FieldDrive<float3> position, FieldDrive<floatQ> rotation, Slot proxy, Slot space)
	{
		if (proxy == null)
		{
			return;
		}
		Write(position, space.GlobalPointToLocal(proxy.GlobalPosition));
		if (rotation != null)
		{
			Write(rotation, space.GlobalRotationToLocal(proxy.GlobalRotation));
		}
	}

	/// <summary>
	/// Sets the IK targets and weights from the proxies: head and hands always, the pelvis, chest,
	/// feet, elbows and knees when their pose node is tracked (or forced). Without both feet tracked
	/// the locomotion plants the feet; tracked feet keep the knees pointing at the default knee
	/// proxies when there are no knee trackers.
	/// </summary>
	private void UpdateAvatar()
	{
		VRIK ik = IK.Target;
		if (ik == null)
		{
			return;
		}
		Slot space = ik.Solver.GetOffsetSpace();
		WritePose(_headTargetPos, _headTargetRot, _headProxy.Target, space);
		WritePose(_leftHandTargetPos, _leftHandTargetRot, _leftHandProxy.Target, space);
		WritePose(_rightHandTargetPos, _rightHandTargetRot, _rightHandProxy.Target, space);
		bool pelvis = ForceUsePelvisProxy.Value || IsTracked(_pelvisNode.Target);
		Write(_pelvisPositionWeight, pelvis ? 1f : 0f);
		Write(_pelvisRotationWeight, pelvis ? 1f : 0f);
		if (pelvis)
		{
			WritePose(_pelvisTargetPos, _pelvisTargetRot, _pelvisProxy.Target, space);
		}
		bool chest = ForceUseChestProxy.Value || IsTracked(_chestNode.Target);
		Write(_chestWeight, chest ? 1f : 0f);
		if (chest)
		{
			WritePose(_chestTargetPos, null, _chestProxy.Target, space);
		}
		bool leftFoot = ForceUseFeetProxies.Value || IsTracked(_leftFootNode.Target);
		bool rightFoot = ForceUseFeetProxies.Value || IsTracked(_rightFootNode.Target);
		UpdateFoot(leftFoot, _leftLegPositionWeight, _leftLegRotationWeight, _leftFootTargetPos, _leftFootTargetRot, _leftFootProxy.Target, space);
		UpdateFoot(rightFoot, _rightLegPositionWeight, _rightLegRotationWeight, _rightFootTargetPos, _rightFootTargetRot, _rightFootProxy.Target, space);
		Write(_locomotionWeight, (leftFoot && rightFoot) ? 0f : 1f);
		bool leftElbow = ForceUseElbowProxies.Value || IsTracked(_leftElbowNode.Target);
		bool rightElbow = ForceUseElbowProxies.Value || IsTracked(_rightElbowNode.Target);
		UpdateBendGoal(leftElbow, _leftElbowBendWeight, _leftElbowTargetPos, _leftElbowProxy.Target, space);
		UpdateBendGoal(rightElbow, _rightElbowBendWeight, _rightElbowTargetPos, _rightElbowProxy.Target, space);
		bool leftKnee = ForceUseKneeProxies.Value || IsTracked(_leftKneeNode.Target);
		bool rightKnee = ForceUseKneeProxies.Value || IsTracked(_rightKneeNode.Target);
		UpdateBendGoal(leftKnee || leftFoot, _leftKneeBendWeight, _leftKneeTargetPos, leftKnee ? _leftKneeProxy.Target : _leftKneeDefaultProxy.Target, space);
		UpdateBendGoal(rightKnee || rightFoot, _rightKneeBendWeight, _rightKneeTargetPos, rightKnee ? _rightKneeProxy.Target : _rightKneeDefaultProxy.Target, space);
	}

	private static void UpdateFoot(bool tracked, FieldDrive<float> positionWeight, FieldDrive<float> rotationWeight, FieldDrive<float3> position, FieldDrive<floatQ> rotation, Slot proxy, Slot space)
	{
		Write(positionWeight, tracked ? 1f : 0f);
		Write(rotationWeight, tracked ? 1f : 0f);
		if (tracked)
		{
			WritePose(position, rotation, proxy, space);
		}
	}

	private static void UpdateBendGoal(bool use, FieldDrive<float> weight, FieldDrive<float3> position, Slot proxy, Slot space)
	{
		use &= proxy != null;
		Write(weight, use ? 1f : 0f);
		if (use)
		{
			WritePose(position, null, proxy, space);
		}
	}

	/// <summary>
	/// Scales the avatar so its head (its height times the height compensation) is as high as the
	/// user's head, both in the given space (the user's root).
	/// </summary>
	private void RescaleAvatar(Slot space, float headHeight)
	{
		float avatarHeadHeight = AvatarHeight.Value * ActualHeightCompensation;
		if (avatarHeadHeight <= 0f || headHeight <= 0f)
		{
			return;
		}
		Slot.LocalScale = space.LocalScaleToSpace(float3.One * (headHeight / avatarHeadHeight), Slot.Parent);
	}

	/// <summary>
	/// Turns the head bone to the view, and puts it at the view when it is off by no more than
	/// HeadMaxFixDistance (in the avatar's scale), so the wearer sees from the avatar's eyes.
	/// </summary>
	private void FixHead()
	{
		Slot head = IK.Target?.Solver.BoneReferences.head.Target;
		Slot proxy = _headProxy.Target;
		if (head == null || proxy == null)
		{
			return;
		}
		head.GlobalRotation = proxy.GlobalRotation;
		float maxDistance = HeadMaxFixDistance.Value * Slot.GlobalScale.x;
		if (MathX.Distance(head.GlobalPosition, proxy.GlobalPosition) <= maxDistance)
		{
			head.GlobalPosition = proxy.GlobalPosition;
		}
	}

	/// <summary>
	/// Makes the default knee proxies (under the foot proxies, so they follow the feet) when
	/// missing; new ones, or all of them when realigning, are put in front of the knees by half the
	/// leg's length.
	/// </summary>
	private void EnsureDefaultKneeProxies(bool realign)
	{
		if (IK.Target == null)
		{
			return;
		}
		IKSolverVR.References references = IK.Target.Solver.BoneReferences;
		EnsureDefaultKneeProxy(_leftKneeDefaultProxy, _leftFootProxy.Target, references.leftThigh.Target, references.leftCalf.Target, references.leftFoot.Target, references.root.Target, "Left Knee Default Proxy", realign);
		EnsureDefaultKneeProxy(_rightKneeDefaultProxy, _rightFootProxy.Target, references.rightThigh.Target, references.rightCalf.Target, references.rightFoot.Target, references.root.Target, "Right Knee Default Proxy", realign);
	}

	private static void EnsureDefaultKneeProxy(SyncRef<Slot> proxy, Slot footProxy, Slot thigh, Slot calf, Slot foot, Slot root, string name, bool realign)
	{
		if (footProxy == null || calf == null || thigh == null || foot == null)
		{
			return;
		}
		if (proxy.Target == null)
		{
			proxy.Target = footProxy.AddSlot(name);
			realign = true;
		}
		if (realign)
		{
			float legLength = MathX.Distance(thigh.GlobalPosition, calf.GlobalPosition) + MathX.Distance(calf.GlobalPosition, foot.GlobalPosition);
			float3 forward = (root ?? calf).LocalDirectionToGlobal(float3.Forward);
			proxy.Target.GlobalPosition = calf.GlobalPosition + forward * (legLength * 0.5f);
		}
	}

	private void InitHeadHaptics(IKSolverVR.References references)
	{
		Slot head = references.head.Target;
		if (head != null && head.GetComponentInChildren<HeadHapticPointMapper>() == null)
		{
			head.AddSlot("Head Haptics").AttachComponent<HeadHapticPointMapper>();
		}
	}

	private void InitTorsoHaptics(IKSolverVR.References references)
	{
		Slot pelvis = references.pelvis.Target;
		if (pelvis == null || pelvis.GetComponentInChildren((TorsoHapticPointMapper m) => m.Slot.Parent == pelvis) != null)
		{
			return;
		}
		TorsoHapticPointMapper mapper = pelvis.AddSlot("Torso Haptics").AttachComponent<TorsoHapticPointMapper>();
		AddChain(mapper.BoneChain, references.pelvis.Target, references.spine.Target, references.chest.Target, references.neck.Target);
	}

	private void InitArmHaptics(IKSolverVR.References references, Chirality side)
	{
		Slot upperArm = (side == Chirality.Left) ? references.leftUpperArm.Target : references.rightUpperArm.Target;
		if (upperArm == null || upperArm.GetComponentInChildren((ArmHapticPointMapper m) => m.Side.Value == side) != null)
		{
			return;
		}
		ArmHapticPointMapper mapper = upperArm.AddSlot("Arm Haptics").AttachComponent<ArmHapticPointMapper>();
		mapper.Side.Value = side;
		if (side == Chirality.Left)
		{
			AddChain(mapper.BoneChain, references.leftUpperArm.Target, references.leftForearm.Target, references.leftHand.Target);
		}
		else
		{
			AddChain(mapper.BoneChain, references.rightUpperArm.Target, references.rightForearm.Target, references.rightHand.Target);
		}
	}

	private void InitLegHaptics(IKSolverVR.References references, Chirality side)
	{
		Slot thigh = (side == Chirality.Left) ? references.leftThigh.Target : references.rightThigh.Target;
		if (thigh == null || thigh.GetComponentInChildren((LegHapticPointMapper m) => m.Side.Value == side) != null)
		{
			return;
		}
		LegHapticPointMapper mapper = thigh.AddSlot("Leg Haptics").AttachComponent<LegHapticPointMapper>();
		mapper.Side.Value = side;
		if (side == Chirality.Left)
		{
			AddChain(mapper.BoneChain, references.leftThigh.Target, references.leftCalf.Target, references.leftFoot.Target, references.leftToes.Target);
		}
		else
		{
			AddChain(mapper.BoneChain, references.rightThigh.Target, references.rightCalf.Target, references.rightFoot.Target, references.rightToes.Target);
		}
	}

	private static void AddChain(SyncRefList<Slot> chain, params Slot[] bones)
	{
		foreach (Slot bone in bones)
		{
			if (bone != null)
			{
				chain.Add(bone);
			}
		}
	}

	/// <summary>
	/// Anchors for facets on the back (top) and the palm side (bottom) of a hand.
	/// </summary>
	private void InitializeHandFacetAnchors(IKSolverVR.References references, Chirality side)
	{
		Slot hand = (side == Chirality.Left) ? references.leftHand.Target : references.rightHand.Target;
		if (hand == null)
		{
			return;
		}
		float3 palmNormal = PalmNormal(side);
		float distance = MathX.Max(0.01f, HandLength(references, side) * 0.5f);
		AddFacetAnchor(hand, (side == Chirality.Left) ? FacetAnchorPoint.LeftHandTop : FacetAnchorPoint.RightHandTop, -palmNormal * distance);
		AddFacetAnchor(hand, (side == Chirality.Left) ? FacetAnchorPoint.LeftHandBottom : FacetAnchorPoint.RightHandBottom, palmNormal * distance);
	}

	/// <summary>
	/// Anchors for facets on the top and bottom of a forearm, halfway to the wrist.
	/// </summary>
	private void InitializeForearmFacetAnchors(IKSolverVR.References references, Chirality side)
	{
		Slot forearm = (side == Chirality.Left) ? references.leftForearm.Target : references.rightForearm.Target;
		Slot hand = (side == Chirality.Left) ? references.leftHand.Target : references.rightHand.Target;
		if (forearm == null || hand == null)
		{
			return;
		}
		float3 middle = forearm.GlobalPointToLocal(hand.GlobalPosition) * 0.5f;
		float3 normal = forearm.GlobalDirectionToLocal(hand.LocalDirectionToGlobal(PalmNormal(side)));
		float distance = MathX.Max(0.01f, middle.Magnitude * 0.25f);
		AddFacetAnchor(forearm, (side == Chirality.Left) ? FacetAnchorPoint.LeftForearmTop : FacetAnchorPoint.RightForearmTop, middle - normal * distance);
		AddFacetAnchor(forearm, (side == Chirality.Left) ? FacetAnchorPoint.LeftForearmBottom : FacetAnchorPoint.RightForearmBottom, middle + normal * distance);
	}

	private static void AddFacetAnchor(Slot bone, FacetAnchorPoint point, float3 localPosition)
	{
		if (bone.GetComponentInChildren((AvatarFacetAnchor a) => a.FacetAnchorPoint.Value == point) != null)
		{
			return;
		}
		Slot slot = bone.AddSlot(point.ToString());
		slot.LocalPosition = localPosition;
		slot.AttachComponent<AvatarFacetAnchor>().FacetAnchorPoint.Value = point;
	}

	/// <summary>
	/// The palm's normal in the hand bone's space, from the arm's wrist-to-palm and palm-to-thumb
	/// axes.
	/// </summary>
	private float3 PalmNormal(Chirality side)
	{
		GetHandVectors(side, out float3 up, out float3 right, out float3 forward);
		float3 normal = forward.Normalized;
		return (side == Chirality.Left) ? normal : (-normal);
	}

	private static float HandLength(IKSolverVR.References references, Chirality side)
	{
		Slot forearm = (side == Chirality.Left) ? references.leftForearm.Target : references.rightForearm.Target;
		Slot hand = (side == Chirality.Left) ? references.leftHand.Target : references.rightHand.Target;
		if (forearm == null || hand == null)
		{
			return 0f;
		}
		// A hand is about a third of the forearm, in the hand's own scale.
		return hand.GlobalPointToLocal(forearm.GlobalPosition).Magnitude / 3f;
	}

	/// <summary>
	/// A capsule from the bone to the point (in the bone's space), as thick as its length over the
	/// ratio; it is one of the rig colliders that are on only near the local user.
	/// </summary>
	private void SetupCapsuleBone(Slot root, float3 localPoint, float radiusRatio)
	{
		float length = localPoint.Magnitude;
		if (length < 0.0001f)
		{
			return;
		}
		Slot slot = root.AddSlot("Collider");
		slot.LocalRotation = floatQ.FromToRotation(float3.Up, localPoint / length);
		CapsuleCollider collider = slot.AttachComponent<CapsuleCollider>();
		collider.Height.Value = length;
		collider.Radius.Value = length / radiusRatio;
		collider.Offset.Value = float3.Up * (length * 0.5f);
		collider.Type.Value = AVATAR_COLLIDER_TYPE;
		_rigCollidersEnabledStates.Add().Target = collider.EnabledField;
		_collidersActiveDirty = true;
	}

	/// <summary>
	/// Capsules along the limbs and the spine (the rig colliders), and one capsule as tall as the
	/// avatar that stands in for them when the rig colliders are off.
	/// </summary>
	private void GenerateOptimizedColliders()
	{
		if (IK.Target == null)
		{
			return;
		}
		IKSolverVR.References references = IK.Target.Solver.BoneReferences;
		CapsuleBetween(references.pelvis.Target, references.chest.Target ?? references.spine.Target, 3f);
		CapsuleBetween(references.chest.Target ?? references.spine.Target, references.head.Target, 3f);
		CapsuleBetween(references.leftUpperArm.Target, references.leftForearm.Target, 4f);
		CapsuleBetween(references.leftForearm.Target, references.leftHand.Target, 4f);
		CapsuleBetween(references.rightUpperArm.Target, references.rightForearm.Target, 4f);
		CapsuleBetween(references.rightForearm.Target, references.rightHand.Target, 4f);
		CapsuleBetween(references.leftThigh.Target, references.leftCalf.Target, 4f);
		CapsuleBetween(references.leftCalf.Target, references.leftFoot.Target, 4f);
		CapsuleBetween(references.rightThigh.Target, references.rightCalf.Target, 4f);
		CapsuleBetween(references.rightCalf.Target, references.rightFoot.Target, 4f);
		if (_simplifiedColliderEnabled.Target == null)
		{
			Slot slot = Slot.AddSlot("Simplified Collider");
			float height = MathX.Max(0.1f, AvatarHeight.Value);
			CapsuleCollider collider = slot.AttachComponent<CapsuleCollider>();
			collider.Height.Value = height;
			collider.Radius.Value = height / 8f;
			collider.Offset.Value = float3.Up * (height * 0.5f);
			collider.Type.Value = AVATAR_COLLIDER_TYPE;
			_simplifiedColliderEnabled.Target = collider.EnabledField;
		}
		_collidersActiveDirty = true;
	}

	private void CapsuleBetween(Slot from, Slot to, float radiusRatio)
	{
		if (from != null && to != null)
		{
			SetupCapsuleBone(from, to, radiusRatio);
		}
	}

	/// <summary>
	/// Avatars from before version 5 had no stored hand offsets: the present ones are kept.
	/// </summary>
	private void UpgradeFromVersion5()
	{
		if (_leftHandProxy.Target != null && _rightHandProxy.Target != null)
		{
			UpdateHandOffsets();
		}
	}

	/// <summary>
	/// Measures the feet at rest: their rotation relative to the root and their height above it,
	/// which the locomotion keeps the feet at.
	/// </summary>
	private void InitializeLocomotionMetrics()
	{
		if (IK.Target == null)
		{
			return;
		}
		IKSolverVR.References references = IK.Target.Solver.BoneReferences;
		Slot root = references.root.Target;
		Slot leftFoot = references.LeftToesOrFoot;
		Slot rightFoot = references.RightToesOrFoot;
		if (root == null || leftFoot == null || rightFoot == null)
		{
			return;
		}
		_leftFootRelativeToRoot.Value = root.GlobalRotationToLocal(leftFoot.GlobalRotation);
		_rightFootRelativeToRoot.Value = root.GlobalRotationToLocal(rightFoot.GlobalRotation);
		LeftFootRootHeight.Value = root.GlobalPointToLocal(leftFoot.GlobalPosition).y;
		RightFootRootHeight.Value = root.GlobalPointToLocal(rightFoot.GlobalPosition).y;
	}
}
