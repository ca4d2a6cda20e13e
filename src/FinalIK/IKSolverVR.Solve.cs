using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine.FinalIK;

/// <summary>
/// The solve of the full body solver. Each update the bones are put back in their stored pose and
/// read in simulation space; the spine puts the pelvis under the head target and bends so the head
/// reaches it; the arms and legs follow the chest and pelvis and bend (two-bone IK) so the hands and
/// feet reach their targets. Feet without targets are planted by the locomotion, which steps them
/// after the body. The solved pose is then written to the bones.
/// </summary>
public partial class IKSolverVR
{
	public partial struct VirtualBone
	{
		/// <summary>
		/// Measures the chain from the read pose: each bone's length to the next bone and the
		/// direction to it in the bone's own space. Returns the whole length of the chain.
		/// </summary>
		public static float PreSolve(Span<VirtualBone> bones)
		{
			float total = 0f;
			for (int i = 0; i < bones.Length; i++)
			{
				ref VirtualBone bone = ref bones[i];
				if (i < bones.Length - 1)
				{
					float3 toNext = bones[i + 1].solverPosition - bone.solverPosition;
					bone.sqrMag = toNext.SqrMagnitude;
					bone.length = MathX.Sqrt(bone.sqrMag);
					bone.axis = bone.solverRotation.Inverted * toNext;
					total += bone.length;
				}
				else
				{
					bone.sqrMag = 0f;
					bone.length = 0f;
					bone.axis = float3.Zero;
				}
			}
			return total;
		}

		/// <summary>
		/// Turns the bone at index and every bone after it in the chain about the point.
		/// </summary>
		public static void RotateAroundPoint(Span<VirtualBone> bones, int index, in float3 point, in floatQ rotation)
		{
			for (int i = index; i < bones.Length; i++)
			{
				ref VirtualBone bone = ref bones[i];
				bone.solverPosition = point + rotation * (bone.solverPosition - point);
				bone.solverRotation = rotation * bone.solverRotation;
			}
		}

		/// <summary>
		/// Two-bone IK on first, second and third (consecutive in the chain): the third bone reaches
		/// for the target (as far as the lengths allow, blended by weight), the joint bending in the
		/// plane of the bend normal. The bones after the third follow.
		/// </summary>
		public static void SolveTrigonometric(Span<VirtualBone> bones, int first, int second, int third, in float3 target, in float3 bendNormal, float weight)
		{
			if (weight <= 0f)
			{
				return;
			}
			float3 start = bones[first].solverPosition;
			float3 goal = MathX.LerpUnclamped(bones[third].solverPosition, target, MathX.Clamp01(weight));
			float3 toGoal = goal - start;
			float goalDistance = toGoal.Magnitude;
			if (goalDistance < 1E-06f)
			{
				return;
			}
			float a = (bones[second].solverPosition - start).Magnitude;
			float b = (bones[third].solverPosition - bones[second].solverPosition).Magnitude;
			if (a < 1E-06f || b < 1E-06f)
			{
				return;
			}
			float3 direction = toGoal / goalDistance;
			float c = MathX.Clamp(goalDistance, MathX.Abs(a - b) + 1E-05f, a + b - 1E-05f);
			float cosAngle = MathX.Clamp((a * a + c * c - b * b) / (2f * a * c), -1f, 1f);
			float sinAngle = MathX.Sqrt(1f - cosAngle * cosAngle);
			float3 bendDirection = MathX.Cross(direction, bendNormal);
			if (bendDirection.SqrMagnitude < 1E-10f)
			{
				// The normal lies along the line: keep the joint on the side it is bent now.
				float3 joint = bones[second].solverPosition - start;
				bendDirection = joint - direction * MathX.Dot(joint, direction);
			}
			bendDirection = bendDirection.Normalized;
			float3 jointPosition = start + direction * (cosAngle * a) + bendDirection * (sinAngle * a);
			floatQ firstTurn = floatQ.FromToRotation(bones[second].solverPosition - start, jointPosition - start);
			RotateAroundPoint(bones, first, start, firstTurn);
			float3 end = start + direction * c;
			floatQ secondTurn = floatQ.FromToRotation(bones[third].solverPosition - bones[second].solverPosition, end - bones[second].solverPosition);
			RotateAroundPoint(bones, second, bones[second].solverPosition, secondTurn);
		}
	}

	public abstract partial class BodyPart
	{
		/// <summary>
		/// Moves the whole part so its first bone is at the position.
		/// </summary>
		public void MovePosition(in float3 position)
		{
			Span<VirtualBone> bones = GetBonesSlice();
			float3 delta = position - bones[0].solverPosition;
			for (int i = 0; i < bones.Length; i++)
			{
				bones[i].solverPosition += delta;
			}
		}

		/// <summary>
		/// Puts the part back in its read pose, carried rigidly by how the parent bone moved from its
		/// read pose (arms hang from the chest, legs from the pelvis).
		/// </summary>
		internal void FollowParent(in VirtualBone parent)
		{
			floatQ delta = parent.solverRotation * parent.readRotation.Inverted;
			Span<VirtualBone> bones = GetBonesSlice();
			for (int i = 0; i < bones.Length; i++)
			{
				ref VirtualBone bone = ref bones[i];
				bone.solverPosition = parent.solverPosition + delta * (bone.readPosition - parent.readPosition);
				bone.solverRotation = delta * bone.readRotation;
			}
		}

		/// <summary>
		/// The normal of the plane a limb bends in: the plane of its read pose, turned as its first
		/// bone turned since; a straight limb uses the fallback. A bend goal (weight above 0) turns
		/// the plane so the joint points at the goal.
		/// </summary>
		protected float3 LimbBendNormal(int first, int second, int third, in float3 fallback, in float3 bendGoal, float bendGoalWeight)
		{
			Span<VirtualBone> bones = GetBonesSlice();
			float3 readNormal = MathX.Cross(bones[second].readPosition - bones[first].readPosition, bones[third].readPosition - bones[second].readPosition);
			if (readNormal.SqrMagnitude < 1E-08f)
			{
				readNormal = fallback;
			}
			floatQ turn = bones[first].solverRotation * bones[first].readRotation.Inverted;
			float3 normal = (turn * readNormal).Normalized;
			if (bendGoalWeight > 0f)
			{
				float3 line = (bones[third].solverPosition - bones[first].solverPosition).Normalized;
				float3 toGoal = bendGoal - bones[first].solverPosition;
				float3 jointDirection = toGoal - line * MathX.Dot(toGoal, line);
				if (jointDirection.SqrMagnitude > 1E-08f)
				{
					float3 goalNormal = MathX.Cross(jointDirection.Normalized, line);
					normal = MathX.LerpUnclamped(normal, goalNormal, MathX.Clamp01(bendGoalWeight)).Normalized;
				}
			}
			return normal;
		}

		/// <summary>
		/// Converts a target given in offset space into simulation space.
		/// </summary>
		protected void ReadTarget(Slot target, float3 ikPosition, floatQ ikRotation, out float3 position, out floatQ rotation)
		{
			Slot simulationSpace = Solver.GetSimulationSpace();
			if (target != null)
			{
				position = simulationSpace.GlobalPointToLocal(target.GlobalPosition);
				rotation = simulationSpace.GlobalRotationToLocal(target.GlobalRotation);
				return;
			}
			Slot offsetSpace = Solver.GetOffsetSpace();
			position = simulationSpace.SpacePointToLocal(in ikPosition, offsetSpace);
			rotation = simulationSpace.SpaceRotationToLocal(in ikRotation, offsetSpace);
		}

		/// <summary>
		/// Converts a pose read in simulation space into offset space (the space of the IK fields).
		/// </summary>
		protected void ToOffsetSpace(ref float3 position, ref floatQ rotation)
		{
			Slot offsetSpace = Solver.GetOffsetSpace();
			Slot simulationSpace = Solver.GetSimulationSpace();
			position = offsetSpace.SpacePointToLocal(in position, simulationSpace);
			rotation = offsetSpace.SpaceRotationToLocal(in rotation, simulationSpace);
		}

		protected float3 BendGoalInSimulationSpace(Slot bendGoal, float3 bendGoalPosition)
		{
			Slot simulationSpace = Solver.GetSimulationSpace();
			if (bendGoal != null)
			{
				return simulationSpace.GlobalPointToLocal(bendGoal.GlobalPosition);
			}
			return simulationSpace.SpacePointToLocal(in bendGoalPosition, Solver.GetOffsetSpace());
		}
	}

	public partial class Arm
	{
		private float3 _bendGoal;

		protected override void OnRead(float3[] positions, floatQ[] rotations, bool hasChest, bool hasNeck, bool hasShoulders, bool hasToes, int rootIndex, int index, bool flipForward)
		{
			hasShoulder = hasShoulders;
			Span<VirtualBone> bones = GetBonesSlice();
			int offset = (hasShoulder ? 0 : 1);
			for (int i = 0; i < bones.Length; i++)
			{
				bones[i].Read(in positions[index + offset + i], in rotations[index + offset + i]);
			}
			// The first read seeds the target with the hand's own pose, so the arm starts at rest.
			if (!Initiated)
			{
				float3 handPosition = positions[index + 3];
				floatQ handRotation = rotations[index + 3];
				ToOffsetSpace(ref handPosition, ref handRotation);
				IKPosition.Value = handPosition;
				IKRotation.Value = handRotation;
			}
		}

		public override void PreSolve()
		{
			ReadTarget(Target.Target, IKPosition.Value, IKRotation.Value, out float3 targetPosition, out floatQ targetRotation);
			position = targetPosition;
			rotation = targetRotation;
			_bendGoal = BendGoalInSimulationSpace(BendGoal.Target, BendGoalPosition.Value);
		}

		public override void ApplyOffsets()
		{
			position += handPositionOffset;
		}

		/// <summary>
		/// The shoulder takes its share of the turn toward the target, then the upper arm and
		/// forearm bend so the hand reaches it, and the hand takes the target's rotation.
		/// </summary>
		internal void Solve(in float3 rootUp)
		{
			Span<VirtualBone> bones = GetBonesSlice();
			float positionWeight = MathX.Clamp01(PositionWeight.Value);
			if (hasShoulder && positionWeight > 0f && ShoulderRotationWeight.Value > 0f)
			{
				ref VirtualBone shoulderBone = ref bones[shoulderIndex];
				floatQ turn = floatQ.FromToRotation(bones[handIndex].solverPosition - shoulderBone.solverPosition, position - shoulderBone.solverPosition);
				floatQ identity = floatQ.Identity;
				turn = MathX.Slerp(in identity, in turn, ShoulderRotationWeight.Value * positionWeight);
				VirtualBone.RotateAroundPoint(bones, shoulderIndex, shoulderBone.solverPosition, in turn);
			}
			float3 readLine = bones[handIndex].readPosition - bones[upperArmIndex].readPosition;
			float3 fallback = MathX.Cross(in readLine, in rootUp);
			float3 normal = LimbBendNormal(upperArmIndex, forearmIndex, handIndex, in fallback, in _bendGoal, BendGoalWeight.Value);
			VirtualBone.SolveTrigonometric(bones, upperArmIndex, forearmIndex, handIndex, position, in normal, positionWeight);
			RotateTo(handIndex, rotation, RotationWeight.Value);
		}
	}

	public partial class Leg
	{
		private float3 _bendGoal;

		public override void PreSolve()
		{
			ReadTarget(Target.Target, IKPosition.Value, IKRotation.Value, out float3 targetPosition, out floatQ targetRotation);
			position = targetPosition;
			rotation = targetRotation;
			_bendGoal = BendGoalInSimulationSpace(BendGoal.Target, BendGoalPosition.Value);
		}

		public override void ApplyOffsets()
		{
			position += footPositionOffset + heelPositionOffset;
			rotation = footRotationOffset * rotation;
		}

		/// <summary>
		/// The thigh and calf bend so the foot (or the toes, when the target is theirs) reaches the
		/// target, and the foot takes the target's rotation.
		/// </summary>
		internal void Solve(in float3 targetPosition, in floatQ targetRotation, float positionWeight, float rotationWeight, in float3 rootForward)
		{
			Span<VirtualBone> bones = GetBonesSlice();
			float3 footTarget = targetPosition;
			floatQ footTargetRotation = targetRotation;
			if (hasToes)
			{
				// The target is the toes': the foot goes where it sits from toes at that pose.
				floatQ toesToTarget = targetRotation * toes.readRotation.Inverted;
				footTarget = targetPosition + toesToTarget * (foot.readPosition - toes.readPosition);
				footTargetRotation = toesToTarget * foot.readRotation;
			}
			float3 line = bones[footIndex].readPosition - bones[thighIndex].readPosition;
			float3 fallback = MathX.Cross(in rootForward, in line);
			float3 normal = LimbBendNormal(thighIndex, calfIndex, footIndex, in fallback, in _bendGoal, BendGoalWeight.Value);
			VirtualBone.SolveTrigonometric(bones, thighIndex, calfIndex, footIndex, in footTarget, in normal, positionWeight);
			RotateTo(footIndex, in footTargetRotation, rotationWeight);
			currentMag = MathX.Distance(thigh.solverPosition, lastBone.solverPosition);
		}
	}

	public partial class Spine
	{
		protected override void OnRead(float3[] positions, floatQ[] rotations, bool hasChest, bool hasNeck, bool hasShoulders, bool hasToes, int rootIndex, int index, bool flipForward)
		{
			this.hasChest = hasChest;
			this.hasNeck = hasNeck;
			this.flipForward = flipForward;
			pelvisIndex = 0;
			spineIndex = 1;
			chestIndex = (hasChest ? 2 : (-1));
			neckIndex = (hasNeck ? (hasChest ? 3 : 2) : (-1));
			headIndex = 2 + (hasChest ? 1 : 0) + (hasNeck ? 1 : 0);
			boneCount = headIndex + 1;
			Span<VirtualBone> bones = GetBonesSlice();
			bones[pelvisIndex].Read(in positions[index], in rotations[index]);
			bones[spineIndex].Read(in positions[index + 1], in rotations[index + 1]);
			if (hasChest)
			{
				bones[chestIndex].Read(in positions[index + 2], in rotations[index + 2]);
			}
			if (hasNeck)
			{
				bones[neckIndex].Read(in positions[index + 3], in rotations[index + 3]);
			}
			bones[headIndex].Read(in positions[index + 4], in rotations[index + 4]);
			// The first read seeds the head and pelvis targets with their own poses.
			if (!Initiated)
			{
				float3 headPose = positions[index + 4];
				floatQ headTurn = rotations[index + 4];
				ToOffsetSpace(ref headPose, ref headTurn);
				IKPositionHead.Value = headPose;
				IKRotationHead.Value = headTurn;
				float3 pelvisPose = positions[index];
				floatQ pelvisTurn = rotations[index];
				ToOffsetSpace(ref pelvisPose, ref pelvisTurn);
				IKPositionPelvis.Value = pelvisPose;
				IKRotationPelvis.Value = pelvisTurn;
				headHeight.Value = MathX.Dot(positions[index + 4] - positions[rootIndex], rotations[rootIndex] * float3.Up);
			}
		}

		public override void PreSolve()
		{
			ReadTarget(HeadTarget.Target, IKPositionHead.Value, IKRotationHead.Value, out headPosition, out headRotation);
			ReadTarget(PelvisTarget.Target, IKPositionPelvis.Value, IKRotationPelvis.Value, out pelvisPosition, out pelvisRotation);
			chestPosition = BendGoalInSimulationSpace(ChestGoal.Target, GoalPositionChest.Value);
		}

		public override void ApplyOffsets()
		{
			headPosition += headPositionOffset;
			headRotation = headRotationOffset * headRotation;
			pelvisPosition += pelvisPositionOffset;
			pelvisRotation = pelvisRotationOffset * pelvisRotation;
			chestPosition += chestPositionOffset;
		}

		/// <summary>
		/// Places the pelvis (at its target by the pelvis weights, else where the body puts it when
		/// the head is at its target and the body faces the way the head turned), then bends the spine
		/// so the head reaches its target and takes its rotation.
		/// </summary>
		internal void Solve(Leg leftLeg, Leg rightLeg, in float3 rootUp)
		{
			Span<VirtualBone> bones = GetBonesSlice();
			ref VirtualBone pelvisBone = ref bones[pelvisIndex];
			ref VirtualBone headBone = ref bones[headIndex];
			float3 headTarget = MathX.LerpUnclamped(headBone.readPosition, headPosition, MathX.Clamp01(PositionWeight.Value));
			floatQ identity = floatQ.Identity;
			floatQ headTurn = headRotation * headBone.readRotation.Inverted;
			floatQ bodyTurn = MathX.Slerp(in identity, YawOf(in headTurn, in rootUp), 1f - MathX.Clamp01(BodyRotStiffness.Value) * 0.5f);
			float3 bodyPelvis = headTarget + bodyTurn * (pelvisBone.readPosition - headBone.readPosition);
			floatQ bodyPelvisRotation = bodyTurn * pelvisBone.readRotation;
			float3 placedPelvis = MathX.LerpUnclamped(bodyPelvis, pelvisPosition, MathX.Clamp01(PelvisPositionWeight.Value));
			floatQ placedPelvisRotation = MathX.Slerp(in bodyPelvisRotation, in pelvisRotation, MathX.Clamp01(PelvisRotationWeight.Value));
			if (leftLeg.PositionWeight.Value > 0f && rightLeg.PositionWeight.Value > 0f)
			{
				placedPelvis = LimitPelvisPosition(leftLeg, rightLeg, placedPelvis, useCurrentLegMag: false);
			}
			floatQ pelvisTurn = placedPelvisRotation * pelvisBone.solverRotation.Inverted;
			VirtualBone.RotateAroundPoint(bones, pelvisIndex, pelvisBone.solverPosition, in pelvisTurn);
			MovePosition(in placedPelvis);
			// The head's turn is spread over the spine, then the spine bones turn so the head gets
			// back to its target.
			_headClampWeight = HeadClampWeight.Value;
			Bend(bones, spineIndex, headIndex, in headRotation, _headClampWeight, uniformWeight: true, RotationWeight.Value);
			for (int iteration = 0; iteration < 4; iteration++)
			{
				for (int i = headIndex - 1; i >= spineIndex; i--)
				{
					float3 bonePosition = bones[i].solverPosition;
					floatQ turn = floatQ.FromToRotation(headBone.solverPosition - bonePosition, headTarget - bonePosition);
					turn = MathX.Slerp(in identity, in turn, 0.5f);
					VirtualBone.RotateAroundPoint(bones, i, in bonePosition, in turn);
				}
			}
			RotateTo(headIndex, in headRotation, RotationWeight.Value);
			// What the spine can't reach is made up by moving the body, unless the pelvis is held.
			float3 rest = headTarget - headBone.solverPosition;
			MovePosition(pelvisBone.solverPosition + rest * (1f - MathX.Clamp01(PelvisPositionWeight.Value)));
			anchorRotation = headBone.solverRotation;
			faceDirection = bodyTurn * (rootRotation * float3.Forward);
		}

		/// <summary>
		/// Where a leg can reach the pelvis from: moves the pelvis toward the leg's target until the
		/// thigh is within the leg's length of it.
		/// </summary>
		private void AdjustPelvisPosition(Leg leg, float length, ref float3 pelvisPosition)
		{
			float3 thighPosition = pelvisPosition + (leg.thigh.readPosition - pelvis.readPosition);
			float3 toFoot = leg.position - thighPosition;
			float distance = toFoot.Magnitude;
			if (distance > length && distance > 1E-06f)
			{
				pelvisPosition += toFoot * ((distance - length) / distance);
			}
		}

		/// <summary>
		/// The part of the rotation that turns about the up axis.
		/// </summary>
		private static floatQ YawOf(in floatQ rotation, in float3 up)
		{
			float3 forward = float3.Forward;
			if (MathX.Abs(MathX.Dot(forward, up)) > 0.9f)
			{
				forward = float3.Right;
			}
			forward = (forward - up * MathX.Dot(forward, up)).Normalized;
			float3 turned = rotation * forward;
			turned -= up * MathX.Dot(turned, up);
			if (turned.SqrMagnitude < 1E-08f)
			{
				return floatQ.Identity;
			}
			return floatQ.FromToRotation(forward, turned.Normalized);
		}
	}

	public partial class Footstep
	{
		/// <summary>
		/// Plants the foot and remembers its rotation relative to the root, so steps keep it.
		/// </summary>
		internal void Initialize(in floatQ rootRotation, in float3 footPosition, in floatQ footRotation)
		{
			footRelativeToRoot.Value = rootRotation.Inverted * footRotation;
			footGroundHeight.Value = footPosition.y;
			_initialized.Value = true;
			Reset(in rootRotation, in footPosition, in footRotation);
		}

		/// <summary>
		/// Starts a step from where the foot is to the position, turned with the root.
		/// </summary>
		internal void StepTo(in float3 target, in floatQ rootRotation)
		{
			stepFrom = position;
			stepFromRot = rotation;
			stepTo = target;
			stepToRootRot = rootRotation;
			stepToRot = rootRotation * footRelativeToRoot.Value;
			stepProgress = 0f;
		}
	}

	public partial class Locomotion
	{
		/// <summary>
		/// Plants both feet where they are.
		/// </summary>
		internal void Reset(in floatQ rootRotation, in float3 leftFoot, in floatQ leftFootRotation, in float3 rightFoot, in floatQ rightFootRotation)
		{
			_leftFootstep.Initialize(in rootRotation, in leftFoot, in leftFootRotation);
			_rightFootstep.Initialize(in rootRotation, in rightFoot, in rightFootRotation);
			footstepsInitialized = true;
			comVelocity = float3.Zero;
			lastComPosition = float3.Zero;
			centerOfMass = float3.Zero;
		}

		/// <summary>
		/// Keeps the feet planted and steps one when the body (its center of mass ahead by its
		/// velocity) gets further than the step threshold from between the feet, or turns more than
		/// the angle threshold. The foot further from where it should be steps first.
		/// </summary>
		internal void Solve(in float3 pelvisPosition, in floatQ rootRotation, in float3 rootUp, float groundHeight, float deltaTime)
		{
			if (!footstepsInitialized)
			{
				return;
			}
			GetLocalFootDistance(out float footDistance, out float stepThreshold);
			float3 com = pelvisPosition - rootUp * (MathX.Dot(pelvisPosition, rootUp) - groundHeight);
			if (centerOfMass != float3.Zero && deltaTime > 0f)
			{
				comVelocity = (com - lastComPosition) / deltaTime;
			}
			lastComPosition = com;
			centerOfMass = com;
			float3 lead = comVelocity * VelocityFactor.Value;
			if (lead.Magnitude > MaxVelocity.Value)
			{
				lead = lead.Normalized * MaxVelocity.Value;
			}
			float3 predicted = com + lead + rootRotation * Offset.Value;
			float3 right = rootRotation * float3.Right;
			float3 leftIdeal = predicted - right * (footDistance * 0.5f) + rootRotation * LeftFootOffset.Value;
			float3 rightIdeal = predicted + right * (footDistance * 0.5f) + rootRotation * RightFootOffset.Value;
			if (CanStep())
			{
				float3 feetCenter = (_leftFootstep.stepTo + _rightFootstep.stepTo) * 0.5f;
				float angle = MathX.Max(MathX.Angle(in rootRotation, in _leftFootstep.stepToRootRot), MathX.Angle(in rootRotation, in _rightFootstep.stepToRootRot));
				if (MathX.Distance(feetCenter, predicted) > stepThreshold || angle > AngleThreshold.Value)
				{
					float leftOff = MathX.Distance(_leftFootstep.stepTo, leftIdeal);
					float rightOff = MathX.Distance(_rightFootstep.stepTo, rightIdeal);
					if (leftOff >= rightOff)
					{
						_leftFootstep.StepTo(in leftIdeal, in rootRotation);
					}
					else
					{
						_rightFootstep.StepTo(in rightIdeal, in rootRotation);
					}
				}
			}
			_leftFootstep.stepSpeed = StepSpeed.Value;
			_rightFootstep.stepSpeed = StepSpeed.Value;
			_leftFootstep.Update(StepInterpolation.Value, OnLeftFootstep.Target, deltaTime);
			_rightFootstep.Update(StepInterpolation.Value, OnRightFootstep.Target, deltaTime);
		}
	}

	/// <summary>
	/// Adds a rotation on top of the current offset of the pelvis, chest or head for this update.
	/// </summary>
	public void AddRotationOffset(RotationOffset rotationOffset, in floatQ value)
	{
		switch (rotationOffset)
		{
		case RotationOffset.Pelvis:
			spine.pelvisRotationOffset = value * spine.pelvisRotationOffset;
			break;
		case RotationOffset.Chest:
			spine.chestRotationOffset = value * spine.chestRotationOffset;
			break;
		case RotationOffset.Head:
			spine.headRotationOffset = value * spine.headRotationOffset;
			break;
		}
	}

	/// <summary>
	/// The hand a rig names is sometimes a twist bone on the forearm's line with the real hand as
	/// its only child: then the child (the bone the fingers hang from) is taken. A hand that turns
	/// away from the forearm by more than maxAngle is kept.
	/// </summary>
	private Slot GuessMisalignedHand(Slot hand, float maxAngle)
	{
		if (hand == null || hand.Parent == null || hand.ChildrenCount != 1)
		{
			return hand;
		}
		Slot child = hand[0];
		if (child.ChildrenCount == 0)
		{
			return hand;
		}
		float3 forearmLine = hand.GlobalPosition - hand.Parent.GlobalPosition;
		float3 handLine = child.GlobalPosition - hand.GlobalPosition;
		if (forearmLine.SqrMagnitude < 1E-10f || handLine.SqrMagnitude < 1E-10f)
		{
			return hand;
		}
		return (MathX.Angle(in forearmLine, in handLine) <= maxAngle) ? child : hand;
	}

	/// <summary>
	/// Puts the bones back in their stored pose and reads them in simulation space, in the order of
	/// the references. A bone the avatar lacks (chest, neck, shoulders, toes) is read where the bone
	/// it falls back to is.
	/// </summary>
	private void UpdateSolverTransforms()
	{
		EnsureValidBoneReferences();
		FixTransforms();
		Slot simulationSpace = GetSimulationSpace();
		if (_lastSimulationSpace != simulationSpace)
		{
			_lastSimulationSpace = simulationSpace;
		}
		int count = BoneReferences.ReferenceCount;
		if (readPositions.Length != count)
		{
			readPositions = new float3[count];
			readRotations = new floatQ[count];
		}
		for (int i = 0; i < count; i++)
		{
			Slot slot = _boneReferences[i] ?? FallbackBone(i);
			if (slot == null)
			{
				readPositions[i] = float3.Zero;
				readRotations[i] = floatQ.Identity;
				continue;
			}
			readPositions[i] = simulationSpace.GlobalPointToLocal(slot.GlobalPosition);
			readRotations[i] = simulationSpace.GlobalRotationToLocal(slot.GlobalRotation);
		}
	}

	private Slot FallbackBone(int index)
	{
		return index switch
		{
			3 => _boneReferences[2], 
			4 => _boneReferences[5], 
			6 => _boneReferences[7], 
			10 => _boneReferences[11], 
			17 => _boneReferences[16], 
			21 => _boneReferences[20], 
			_ => null, 
		};
	}

	/// <summary>
	/// Reads the pose into the root and the body parts. The first read lays out the bones of the
	/// parts one after another.
	/// </summary>
	private void Read(float3[] positions, floatQ[] rotations, bool hasChest, bool hasNeck, bool hasShoulders, bool hasToes)
	{
		if (bones == null)
		{
			bones = new VirtualBone[spine.MaxBones + leftArm.MaxBones + rightArm.MaxBones + leftLeg.MaxBones + rightLeg.MaxBones];
			int offset = 0;
			foreach (BodyPart part in new BodyPart[5] { spine, leftArm, rightArm, leftLeg, rightLeg })
			{
				part.Initialize(this, offset);
				offset += part.MaxBones;
			}
		}
		bool flip = ForwardFlipped.Value;
		rootBone.Read(in positions[0], in rotations[0]);
		spine.Read(positions, rotations, hasChest, hasNeck, hasShoulders, hasToes, 0, 1, flip);
		leftArm.Read(positions, rotations, hasChest, hasNeck, hasShoulders, hasToes, 0, 6, flip);
		rightArm.Read(positions, rotations, hasChest, hasNeck, hasShoulders, hasToes, 0, 10, flip);
		leftLeg.Read(positions, rotations, hasChest, hasNeck, hasShoulders, hasToes, 0, 14, flip);
		rightLeg.Read(positions, rotations, hasChest, hasNeck, hasShoulders, hasToes, 0, 18, flip);
		if (!locomotion.LeftFootstep.Initialized)
		{
			ResetBodyParts();
		}
	}

	/// <summary>
	/// Clears the offsets of the parts and plants the feet where they are.
	/// </summary>
	private void ResetBodyParts()
	{
		spine.ResetOffsets();
		leftArm.ResetOffsets();
		rightArm.ResetOffsets();
		leftLeg.ResetOffsets();
		rightLeg.ResetOffsets();
		rootVelocity = float3.Zero;
		if (bones != null && leftLeg.Initiated && rightLeg.Initiated)
		{
			locomotion.Reset(in rootBone.readRotation, in leftLeg.lastBone.readPosition, in leftLeg.lastBone.readRotation, in rightLeg.lastBone.readPosition, in rightLeg.lastBone.readRotation);
		}
	}

	private void Solve()
	{
		float3 rootUp = rootBone.readRotation * float3.Up;
		float3 rootForward = rootBone.readRotation * float3.Forward;
		spine.PreSolve();
		leftArm.PreSolve();
		rightArm.PreSolve();
		leftLeg.PreSolve();
		rightLeg.PreSolve();
		spine.ApplyOffsets();
		leftArm.ApplyOffsets();
		rightArm.ApplyOffsets();
		leftLeg.ApplyOffsets();
		rightLeg.ApplyOffsets();
		spine.Solve(leftLeg, rightLeg, in rootUp);
		ref VirtualBone pelvisBone = ref spine.pelvis;
		ref VirtualBone chestBone = ref spine.chest;
		leftLeg.FollowParent(in pelvisBone);
		rightLeg.FollowParent(in pelvisBone);
		leftArm.FollowParent(in chestBone);
		rightArm.FollowParent(in chestBone);
		// The root stays on its ground and turns with the body, under the pelvis.
		float3 pelvisOnGround = pelvisBone.solverPosition - rootUp * MathX.Dot(pelvisBone.solverPosition - rootBone.readPosition, rootUp);
		floatQ rootTurn = floatQ.FromToRotation(rootForward, FlattenOrKeep(spine.faceDirection, rootUp, rootForward));
		rootBone.solverPosition = pelvisOnGround;
		rootBone.solverRotation = rootTurn * rootBone.readRotation;
		floatQ rootRotation = rootBone.solverRotation;
		float locomotionWeight = MathX.Clamp01(locomotion.Weight.Value);
		if (locomotionWeight > 0f)
		{
			float groundHeight = MathX.Dot(rootBone.readPosition, rootUp);
			locomotion.Solve(in pelvisBone.solverPosition, in rootRotation, in rootUp, groundHeight, World.Time.Delta);
		}
		SolveLeg(leftLeg, locomotion.leftFootstepPosition, locomotion.leftFootstepRotation, locomotionWeight, in rootForward);
		SolveLeg(rightLeg, locomotion.rightFootstepPosition, locomotion.rightFootstepRotation, locomotionWeight, in rootForward);
		leftArm.Solve(in rootUp);
		rightArm.Solve(in rootUp);
		spine.ResetOffsets();
		leftArm.ResetOffsets();
		rightArm.ResetOffsets();
		leftLeg.ResetOffsets();
		rightLeg.ResetOffsets();
	}

	/// <summary>
	/// A leg reaches for its own target by its weights; what they leave goes to the planted foot
	/// of the locomotion, by the locomotion's weight.
	/// </summary>
	private void SolveLeg(Leg leg, float3 stepPosition, floatQ stepRotation, float locomotionWeight, in float3 rootForward)
	{
		float positionWeight = MathX.Clamp01(leg.PositionWeight.Value);
		float rotationWeight = MathX.Clamp01(leg.RotationWeight.Value);
		float3 targetPosition = leg.position;
		floatQ targetRotation = leg.rotation;
		if (locomotionWeight > 0f && positionWeight < 1f)
		{
			if (leg.hasToes)
			{
				// Footsteps are the foot's; the toes go where they sit from it.
				floatQ turn = stepRotation * leg.lastBone.readRotation.Inverted;
				stepPosition += turn * (leg.lastBone.readPosition - FootRead(leg));
			}
			targetPosition = (positionWeight > 0f) ? MathX.LerpUnclamped(stepPosition, targetPosition, positionWeight) : stepPosition;
			targetRotation = (rotationWeight > 0f) ? MathX.Slerp(in stepRotation, in targetRotation, rotationWeight) : stepRotation;
			positionWeight = MathX.Max(positionWeight, locomotionWeight);
			rotationWeight = MathX.Max(rotationWeight, locomotionWeight);
		}
		leg.Solve(in targetPosition, in targetRotation, positionWeight, rotationWeight, in rootForward);
	}

	private float3 FootRead(Leg leg)
	{
		return bones[leg.BonesOffset + 2].readPosition;
	}

	private static float3 FlattenOrKeep(in float3 direction, in float3 up, in float3 fallback)
	{
		float3 flat = direction - up * MathX.Dot(direction, up);
		if (flat.SqrMagnitude < 1E-08f)
		{
			return fallback;
		}
		return flat.Normalized;
	}

	/// <summary>
	/// Applies the solved pose to the bones (blended from the read pose by the weight): the root
	/// and pelvis are placed, every bone is turned, parents first.
	/// </summary>
	private void WriteTransforms()
	{
		Slot simulationSpace = GetSimulationSpace();
		float weight = MathX.Clamp01(IKPositionWeight.Value);
		for (int i = 0; i < _boneReferences.Length; i++)
		{
			Slot slot = _boneReferences[i];
			if (slot == null || slot.IsDestroyed)
			{
				continue;
			}
			if (i <= 1)
			{
				float3 position = MathX.LerpUnclamped(readPositions[i], solvedPositions[i], weight);
				slot.GlobalPosition = simulationSpace.LocalPointToGlobal(in position);
			}
			floatQ rotation = MathX.Slerp(in readRotations[i], in solvedRotations[i], weight);
			slot.GlobalRotation = simulationSpace.LocalRotationToGlobal(in rotation);
		}
	}
}
