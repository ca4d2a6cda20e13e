/*
 * Tests the avatar layer on worlds made by TestEngine, synchronously. Each test builds slots and
 * components by hand, calls world.Update (sometimes after short sleeps so real time passes) to run
 * drivers, filters and IK, and checks global positions within small tolerances. NewUser gives a
 * local user root with a head object slot at height 1.7. NewSkeleton gives a named T-posed
 * skeleton with a matching BoneNode tree, which BipedRig classifies and VRIK solves over.
 * TestAvatarObjectComponent logs the equip callbacks so their order can be asserted.
 */
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.CommonAvatar;
using FenrefenEngine.FinalIK;
using Renderite.Shared;
using Xunit;

namespace FenrefenEngine.Tests;

/// <summary>
/// Counts the equip callbacks an avatar object's components get.
/// </summary>
public class TestAvatarObjectComponent : Component, IAvatarObjectComponent
{
	/// <summary>
	/// Each entry is the callback kind followed by the node of the object slot, in call order, for
	/// example "pre Head".
	/// </summary>
	public readonly List<string> Calls = new List<string>();

	public void OnPreEquip(AvatarObjectSlot slot)
	{
		Calls.Add("pre " + slot.Node.Value);
	}

	public void OnEquip(AvatarObjectSlot slot)
	{
		Calls.Add("equip " + slot.Node.Value);
	}

	public void OnDequip(AvatarObjectSlot slot)
	{
		Calls.Add("dequip " + slot.Node.Value);
	}
}

public class AvatarTests
{
	private static World NewWorld()
	{
		return TestEngine.NewWorld();
	}

	private static void AssertNear(float3 expected, float3 actual)
	{
		// The tolerance is a distance of 0.0001 between the points, not a per-axis difference.
		Assert.True(MathX.Distance(expected, actual) < 0.0001f, $"expected {expected}, got {actual}");
	}

	/// <summary>
	/// A user root for the local user, with its avatar manager and an object slot for the head.
	/// </summary>
	private static AvatarManager NewUser(World world, out AvatarObjectSlot head)
	{
		Slot userSlot = world.AddSlot("User");
		// The user root is bound to the world's local user, which the anchor, assigner and
		// nameplate tests rely on.
		userSlot.AttachComponent<UserRoot>().ActiveUser = world.LocalUser;
		AvatarManager manager = userSlot.AddSlot("Avatar").AttachComponent<AvatarManager>();
		// With the name badge, icon badge and live indicator all turned off, equipping adds
		// nothing beyond the avatar's own parts.
		manager.AutoAddNameBadge.Value = false;
		manager.AutoAddIconBadge.Value = false;
		manager.AutoAddLiveIndicator.Value = false;
		Slot headSlot = userSlot.AddSlot("Head");
		headSlot.LocalPosition = new float3(0f, 1.7f, 0f);
		// The object slot sits on a child of the Head slot at local zero, so tests move
		// head.Slot.Parent to move the tracked head.
		head = headSlot.AddSlot("BodyNode").AttachComponent<AvatarObjectSlot>();
		head.Node.Value = BodyNode.Head;
		return manager;
	}

	[Fact]
	public void EquipJob_AvatarPartsFollowTheUserAndDequip()
	{
		World world = NewWorld();
		AvatarManager manager = NewUser(world, out AvatarObjectSlot head);
		world.Update();
		Slot avatar = world.AddSlot("My Avatar");
		AvatarPoseNode headNode = avatar.AddSlot("Head").AttachComponent<AvatarPoseNode>();
		headNode.Node.Value = BodyNode.Head;
		TestAvatarObjectComponent receiver = headNode.Slot.AttachComponent<TestAvatarObjectComponent>();

		Assert.True(manager.Equip(avatar));
		// Parts outside an avatar group are moved under the manager one by one.
		Assert.True(headNode.Slot.IsChildOf(manager.Slot));
		Assert.Same(headNode, head.Equipped.Target);
		Assert.Same(head, headNode.EquippingSlot);
		// Pre-equip runs before equip for each part.
		Assert.Equal(new[] { "pre Head", "equip Head" }, receiver.Calls);

		head.Slot.Parent.LocalPosition = new float3(0.5f, 1.6f, 0.2f);
		world.Update();
		// After one update with the head moved to (0.5, 1.6, 0.2), the equipped node sits at the
		// object slot's global position.
		Assert.True(MathX.Distance(head.Slot.GlobalPosition, headNode.Slot.GlobalPosition) < 0.0001f);

		head.Dequip();
		Assert.False(headNode.IsEquipped);
		Assert.Null(head.Equipped.Target);
		// Dequip adds a third entry to the log after "pre Head" and "equip Head".
		Assert.Equal("dequip Head", receiver.Calls[2]);
	}

	[Fact]
	public void ObjectSlot_TakesOnlyItsNodeAndReplacesWhatItHolds()
	{
		World world = NewWorld();
		NewUser(world, out AvatarObjectSlot head);
		AvatarPoseNode hand = world.AddSlot("Hand").AttachComponent<AvatarPoseNode>();
		hand.Node.Value = BodyNode.LeftHand;
		// A LeftHand object is refused by the slot for the Head node.
		Assert.False(head.PreEquip(hand));
		AvatarPoseNode first = world.AddSlot("First").AttachComponent<AvatarPoseNode>();
		AvatarPoseNode second = world.AddSlot("Second").AttachComponent<AvatarPoseNode>();
		first.Node.Value = BodyNode.Head;
		second.Node.Value = BodyNode.Head;
		head.Equip(first);
		HashSet<IAvatarObject> dequipped = new HashSet<IAvatarObject>();
		// PreEquip on an occupied slot dequips the current holder and adds it to the given set, so
		// taking a new object replaces the old one.
		Assert.True(head.PreEquip(second, dequipped));
		Assert.Contains(first, dequipped);
		Assert.False(first.IsEquipped);
	}

	[Fact]
	public void Anchor_SeatsTheUserAndReleases()
	{
		World world = NewWorld();
		AvatarManager manager = NewUser(world, out AvatarObjectSlot _);
		world.Update();
		Slot seat = world.AddSlot("Seat");
		seat.LocalPosition = new float3(3f, 0.5f, -2f);
		AvatarAnchor anchor = seat.AttachComponent<AvatarAnchor>();

		Assert.True(anchor.CanAnchor(world.LocalUser));
		anchor.Anchor(world.LocalUser);
		Assert.Same(anchor, manager.CurrentAnchor);
		Assert.True(anchor.IsOccupied);
		Assert.Same(world.LocalUser, anchor.AnchoredUser);
		// Once occupied, the anchor refuses further anchoring even by the user who sits in it.
		Assert.False(anchor.CanAnchor(world.LocalUser));
		world.Update();
		// After one update, the active user root sits at the seat's global position (3, 0.5, -2).
		AssertNear(seat.GlobalPosition, manager.Slot.ActiveUserRoot.Slot.GlobalPosition);

		anchor.Release();
		Assert.Null(manager.CurrentAnchor);
		Assert.False(anchor.IsOccupied);
	}

	[Fact]
	public void PoseFilters_OffsetThenBoxInPriorityOrder()
	{
		World world = NewWorld();
		NewUser(world, out AvatarObjectSlot head);
		Slot space = head.Slot.ActiveUserRoot.Slot;
		AvatarPoseOffset offset = space.AddSlot("Offset").AttachComponent<AvatarPoseOffset>();
		offset.PositionOffset.Value = new float3(0f, 0f, 1f);
		AvatarPoseBoxConstraint box = space.AddSlot("Box").AttachComponent<AvatarPoseBoxConstraint>();
		box.BoxSize.Value = new float3(1f, 4f, 1f);
		head.Filters.Add(box, 10);
		// Filters run in ascending priority value, so offset (0) runs before box (10), whatever
		// the order they were added in.
		head.Filters.Add(offset, 0);

		head.GetFilteredPose(space, out float3 position, out floatQ _);
		// Offset first (z 1), then the box holds z within 0.5.
		AssertNear(new float3(0f, 1.7f, 0.5f), position);

		head.IsSimulated.Value = true;
		head.GetFilteredPose(space, out position, out floatQ _);
		// With the node simulated, the offset still applies but the box no longer limits it,
		// leaving z at 1.
		AssertNear(new float3(0f, 1.7f, 1f), position);

		Assert.True(head.Filters.Remove(offset));
		head.IsSimulated.Value = false;
		head.GetFilteredPose(space, out position, out floatQ _);
		// Without the offset, z = 0 is inside the box, so the raw head pose comes back unchanged.
		AssertNear(new float3(0f, 1.7f, 0f), position);
	}

	[Fact]
	public void UserReferenceAssigner_PointsAtTheWearerOnEquipAndClearsOnDequip()
	{
		World world = NewWorld();
		AvatarManager manager = NewUser(world, out AvatarObjectSlot head);
		world.Update();
		Slot avatar = world.AddSlot("My Avatar");
		AvatarPoseNode headNode = avatar.AddSlot("Head").AttachComponent<AvatarPoseNode>();
		headNode.Node.Value = BodyNode.Head;
		DebugHands hands = headNode.Slot.AttachComponent<DebugHands>();
		// The reference is cleared first so that its later value can only come from the assigner.
		hands.User.Target = null;
		headNode.Slot.AttachComponent<AvatarUserReferenceAssigner>().References.Add(hands.User);

		Assert.True(manager.Equip(avatar));
		Assert.Same(world.LocalUser, hands.User.Target);
		head.Dequip();
		Assert.Null(hands.User.Target);
	}

	[Fact]
	public void UserRootOverrideAssigner_EarsGoBackToThePrimaryListenerWhenTheAvatarIsDestroyed()
	{
		World world = NewWorld();
		NewUser(world, out AvatarObjectSlot head);
		UserRoot root = head.Slot.ActiveUserRoot;
		AudioListener listener = root.Slot.AddSlot("Listener").AttachComponent<AudioListener>();
		root.PrimaryListener.Target = listener;
		Slot avatar = root.Slot.AddSlot("My Avatar");
		Slot ears = avatar.AddSlot("Ears");
		AvatarUserRootOverrideAssigner assigner = avatar.AddSlot("Assigner").AttachComponent<AvatarUserRootOverrideAssigner>();
		assigner.Override.Target = ears;
		assigner.Node.Value = AvatarUserRootOverrideAssigner.OverrideNode.Ears;
		// OnEquip is called directly with the head slot, with no avatar manager involved.
		assigner.OnEquip(head);
		world.Update();
		// Only the copy under the ears hears.
		Assert.False(listener.Enabled);
		Assert.NotNull(ears.GetComponentInChildren<AudioListener>());
		avatar.Destroy();
		world.Update();
		// Destroying the avatar removes the ears copy, and after an update the primary listener is
		// enabled again.
		Assert.True(listener.Enabled);
	}

	[Fact]
	public void SmoothLerpFilter_SnapsToANewNodeThenTrailsItsMoves()
	{
		World world = NewWorld();
		NewUser(world, out AvatarObjectSlot head);
		Slot space = head.Slot.ActiveUserRoot.Slot;
		head.Filters.Add(space.AddSlot("Smooth").AttachComponent<AvatarPoseSmoothLerp>(), 0);
		world.Update();
		// The first filtered pose after adding the filter is the node's own pose, with no trailing
		// behind it.
		head.GetFilteredPose(space, out float3 position, out floatQ _);
		AssertNear(new float3(0f, 1.7f, 0f), position);

		head.Slot.Parent.LocalPosition = new float3(1f, 1.7f, 0f);
		System.Threading.Thread.Sleep(20);
		world.Update();
		head.GetFilteredPose(space, out position, out floatQ _);
		// One update after the head jumps to x = 1, the filtered x has moved part of the way but
		// not all of it.
		Assert.InRange(position.x, 0.001f, 0.9f);
		for (int i = 0; i < 100; i++)
		{
			System.Threading.Thread.Sleep(20);
			world.Update();
			head.GetFilteredPose(space, out position, out floatQ _);
		}
		// Each update follows a 20 ms sleep, so the 100 updates span about 2 s of real time,
		// enough to close within 0.01 of the target.
		Assert.True(MathX.Distance(new float3(1f, 1.7f, 0f), position) < 0.01f, $"got {position}");
	}

	[Fact]
	public void EyeRotationDriver_EyesConvergeOnTheTargetWithinMaxSwing()
	{
		World world = NewWorld();
		Slot head = world.AddSlot("Head");
		EyeManager manager = head.AttachComponent<EyeManager>();
		Slot root = head.AddSlot("Left Eye Root");
		// The eye root is 0.2 left of the head, which is why the eye turns inward toward the point
		// ahead of the head.
		root.LocalPosition = new float3(-0.2f, 0f, 0f);
		Slot eye = root.AddSlot("Left Eye");
		EyeRotationDriver driver = head.AttachComponent<EyeRotationDriver>();
		driver.EyeManager.Target = manager;
		EyeRotationDriver.Eye left = driver.Eyes.Add();
		left.Side.Value = EyeSide.Left;
		left.Root.Target = root;
		left.Rotation.Target = eye.Rotation_Field;
		world.Update();
		// The eye looks at the point 2 ahead of the head (about 5.7 degrees inward).
		AssertNear(new float3(0.2f, 0f, 2f).Normalized, eye.Forward);

		driver.MaxSwing.Value = 3f;
		world.Update();
		// A MaxSwing of 3 limits the eye to 3° from straight ahead, less than the 5.7° the target
		// would need.
		Assert.Equal(3f, MathX.Angle(float3.Forward, eye.Forward), 1);
	}

	[Fact]
	public void ExpressionDriver_DrivesTheTrackedShapeAndRelaxesWithoutSource()
	{
		World world = NewWorld();
		Slot face = world.AddSlot("Face");
		MockupMouthTrackingSource mouth = face.AttachComponent<MockupMouthTrackingSource>();
		mouth.JawOpen.Value = 0.5f;
		TestComponent blendshape = face.AttachComponent<TestComponent>();
		AvatarExpressionDriver driver = face.AttachComponent<AvatarExpressionDriver>();
		driver.DataSource.Target = mouth;
		AvatarExpressionDriver.ExpressionDriver jaw = driver.ExpressionDrivers.Add();
		jaw.Expression.Value = AvatarExpression.JawOpen;
		jaw.Max.Value = 0.8f;
		jaw.Target.Target = blendshape.Value;
		world.Update();
		// JawOpen 0.5 is scaled into the range up to Max, giving 0.5 × 0.8 = 0.4.
		Assert.Equal(0.4f, blendshape.Value.Value, 3);

		driver.DataSource.Target = null;
		world.Update();
		// Without a source the target relaxes to 0 while the driver stays enabled.
		Assert.Equal(0f, blendshape.Value.Value, 3);
		Assert.True(driver.Enabled);
		mouth.JawOpen.Value = 1f;
		driver.DataSource.Target = mouth;
		world.Update();
		// A full jaw opening of 1 gives exactly Max, 0.8.
		Assert.Equal(0.8f, blendshape.Value.Value, 3);
	}

	/// <summary>
	/// A T-posed humanoid skeleton (facing +z), named the way model files name bones.
	/// </summary>
	private static Slot NewSkeleton(World world, out BoneNode root)
	{
		Slot avatar = world.AddSlot("Avatar");
		Dictionary<Slot, BoneNode> nodes = new Dictionary<Slot, BoneNode>();
		// Sets each bone's global position and mirrors the slot hierarchy in BoneNode links. The
		// avatar slot itself is never added to nodes, so Hips gets no parent node and becomes the
		// root.
		Slot Bone(Slot parent, string name, float3 position)
		{
			Slot bone = parent.AddSlot(name);
			bone.GlobalPosition = position;
			BoneNode node = new BoneNode(bone);
			if (nodes.TryGetValue(parent, out BoneNode parentNode))
			{
				node.parent = parentNode;
				parentNode.children.Add(node);
			}
			nodes.Add(bone, node);
			return bone;
		}
		Slot hips = Bone(avatar, "Hips", new float3(0f, 1f, 0f));
		Slot spine = Bone(hips, "Spine", new float3(0f, 1.15f, 0f));
		Slot chest = Bone(spine, "Chest", new float3(0f, 1.3f, 0f));
		Slot neck = Bone(chest, "Neck", new float3(0f, 1.5f, 0f));
		Bone(neck, "Head", new float3(0f, 1.6f, 0f));
		foreach ((string side, float x) in new[] { ("Left", -1f), ("Right", 1f) })
		{
			Slot shoulder = Bone(chest, side + " Shoulder", new float3(0.05f * x, 1.45f, 0f));
			Slot upperArm = Bone(shoulder, side + " UpperArm", new float3(0.15f * x, 1.45f, 0f));
			Slot forearm = Bone(upperArm, side + " ForeArm", new float3(0.42f * x, 1.45f, 0f));
			Bone(forearm, side + " Hand", new float3(0.67f * x, 1.45f, 0f));
			Slot thigh = Bone(hips, side + " UpperLeg", new float3(0.1f * x, 0.95f, 0f));
			// The calf sits 0.01 ahead on z of the straight line from hip to foot, so each leg
			// starts slightly bent rather than perfectly straight.
			Slot calf = Bone(thigh, side + " Calf", new float3(0.1f * x, 0.5f, 0.01f));
			Bone(calf, side + " Foot", new float3(0.1f * x, 0.08f, 0f));
		}
		root = nodes[hips];
		return avatar;
	}

	[Fact]
	public void BipedRig_ClassifiedFromSkeleton()
	{
		World world = NewWorld();
		Slot avatar = NewSkeleton(world, out BoneNode root);
		BipedRig rig = BipedRig.ClassifyBiped(avatar, root);
		Assert.NotNull(rig);
		Assert.Equal("Hips", rig.TryGetBone(BodyNode.Hips).Name);
		Assert.Equal("Head", rig.TryGetBone(BodyNode.Head).Name);
		Assert.Equal("Left Hand", rig.TryGetBone(BodyNode.LeftHand).Name);
		Assert.Equal("Right Foot", rig.TryGetBone(BodyNode.RightFoot).Name);

		// Without legs it is no biped.
		Slot legless = world.AddSlot("Legless");
		BoneNode torso = new BoneNode(legless.AddSlot("Hips"));
		List<BodyNode> missing = new List<BodyNode>();
		// A lone hips bone has no legs, so classification returns null and lists the missing
		// bones, among them LeftUpperLeg, in the given list.
		Assert.Null(BipedRig.ClassifyBiped(legless, torso, missingBones: missing));
		Assert.Contains(BodyNode.LeftUpperLeg, missing);
	}

	[Fact]
	public void BipedRig_ARootBoneAboveTheHipsLeavesHipsToTheHipsBone()
	{
		World world = NewWorld();
		Slot avatar = NewSkeleton(world, out BoneNode hips);
		Slot rootBone = avatar.AddSlot("Root");
		// The extra Root bone is put above the hips in both the slot hierarchy and the BoneNode
		// tree, so the two stay consistent.
		hips.bone.SetParent(rootBone);
		BoneNode root = new BoneNode(rootBone);
		root.children.Add(hips);
		hips.parent = root;
		BipedRig rig = BipedRig.ClassifyBiped(avatar, root);
		Assert.NotNull(rig);
		Assert.Equal("Hips", rig.TryGetBone(BodyNode.Hips).Name);
	}

	[Fact]
	public void VRIK_HandsAndHeadReachTheirTargets()
	{
		World world = NewWorld();
		Slot avatar = NewSkeleton(world, out BoneNode root);
		BipedRig rig = BipedRig.ClassifyBiped(avatar, root);
		VRIK ik = avatar.AttachComponent<VRIK>();
		ik.Solver.BoneReferences.AssignFrom(rig);
		// With locomotion weight 0, the legs are not moved by stepping, so only the arm and head
		// targets shape the pose.
		ik.Solver.locomotion.Weight.Value = 0f;
		ik.SolveIK();

		float3 hand = new float3(-0.3f, 1.2f, 0.3f);
		ik.Solver.leftArm.IKPosition.Value = hand;
		float3 head = new float3(0.05f, 1.55f, 0.1f);
		ik.Solver.spine.IKPositionHead.Value = head;
		ik.SolveIK();
		Assert.True(MathX.Distance(rig.TryGetBone(BodyNode.LeftHand).GlobalPosition, hand) < 0.01f);
		Assert.True(MathX.Distance(rig.TryGetBone(BodyNode.Head).GlobalPosition, head) < 0.01f);
		// Out of reach, the hand gets as near as the arm allows, straight toward the target.
		ik.Solver.rightArm.IKPosition.Value = new float3(3f, 1.45f, 0f);
		ik.SolveIK();
		Slot upperArm = rig.TryGetBone(BodyNode.RightUpperArm);
		float3 toHand = rig.TryGetBone(BodyNode.RightHand).GlobalPosition - upperArm.GlobalPosition;
		// From the upper arm at x = 0.15 to the hand at 0.67 the arm spans 0.52. A target at x = 3
		// is far out of reach, so a distance above 0.5 means the arm ends almost straight toward
		// it.
		Assert.True(toHand.Magnitude > 0.5f);
	}

	[Fact]
	public void VRIK_UntrackedFeetStayPlantedThenAFootStepsAfterTheBody()
	{
		World world = NewWorld();
		Slot avatar = NewSkeleton(world, out BoneNode root);
		BipedRig rig = BipedRig.ClassifyBiped(avatar, root);
		VRIK ik = avatar.AttachComponent<VRIK>();
		ik.Solver.BoneReferences.AssignFrom(rig);
		// Untracked feet have no weight of their own (as the avatar sets them): the locomotion plants them.
		foreach (IKSolverVR.Leg leg in new[] { ik.Solver.leftLeg, ik.Solver.rightLeg })
		{
			leg.PositionWeight.Value = 0f;
			leg.RotationWeight.Value = 0f;
		}
		// The head target matches the skeleton's head bone at (0, 1.6, 0), so the first solve
		// starts from the rest pose and records where the feet stand.
		ik.Solver.spine.IKPositionHead.Value = new float3(0f, 1.6f, 0f);
		ik.SolveIK();
		Slot leftFoot = rig.TryGetBone(BodyNode.LeftFoot);
		Slot rightFoot = rig.TryGetBone(BodyNode.RightFoot);
		float3 planted = leftFoot.GlobalPosition;

		// A small lean leaves the feet where they stand.
		ik.Solver.spine.IKPositionHead.Value = new float3(0f, 1.6f, 0.05f);
		for (int i = 0; i < 10; i++)
		{
			System.Threading.Thread.Sleep(20);
			world.Update();
			ik.SolveIK();
		}
		Assert.True(MathX.Distance(planted, leftFoot.GlobalPosition) < 0.01f);

		// Walked a metre ahead, the feet step after the body (the foot further from its place first).
		ik.Solver.spine.IKPositionHead.Value = new float3(0f, 1.6f, 1f);
		for (int i = 0; i < 100; i++)
		{
			System.Threading.Thread.Sleep(20);
			world.Update();
			ik.SolveIK();
		}
		// Only the foremost foot is checked, so at least one foot must have stepped past z = 0.8
		// toward the body's new place.
		Assert.True(MathX.Max(leftFoot.GlobalPosition.z, rightFoot.GlobalPosition.z) > 0.8f, $"feet at {leftFoot.GlobalPosition}, {rightFoot.GlobalPosition}");
	}

	[Fact]
	public void PoseController_UntrackedFeetStandThenStepAfterTheMovingUser()
	{
		World world = NewWorld();
		Slot user = world.AddSlot("User");
		user.AttachComponent<UserRoot>().ActiveUser = world.LocalUser;
		UserPoseController controller = user.AttachComponent<UserPoseController>();
		Slot[] feet = new Slot[2];
		BodyNode[] nodes = { BodyNode.LeftFoot, BodyNode.RightFoot };
		for (int i = 0; i < 2; i++)
		{
			// A foot device that doesn't track: its node is simulated.
			world.Engine.InputInterface.CreateDevice<TrackedObject>(nodes[i].ToString()).CorrespondingBodyNode = nodes[i];
			TrackedDevicePositioner positioner = user.AddSlot(nodes[i].ToString()).AttachComponent<TrackedDevicePositioner>();
			positioner.AutoBodyNode.Value = nodes[i];
			// Each positioner takes its pose through the UserPoseController, which supplies the
			// simulated foot pose.
			positioner.PoseFilter.Target = controller;
			feet[i] = positioner.Slot;
		}
		for (int i = 0; i < 10; i++)
		{
			System.Threading.Thread.Sleep(20);
			world.Update();
		}
		// Standing, the feet rest on the floor either side of the user.
		Assert.True(feet[0].GlobalPosition.x < -0.1f && feet[1].GlobalPosition.x > 0.1f, $"feet at {feet[0].GlobalPosition}, {feet[1].GlobalPosition}");
		// y near 0 means the left foot rests on the floor plane at the user root's height.
		Assert.True(MathX.Abs(feet[0].GlobalPosition.y) < 0.01f);

		// Walking a metre ahead, the feet step after the user.
		for (int i = 0; i < 100; i++)
		{
			System.Threading.Thread.Sleep(20);
			// The user advances 0.02 per update and reaches z = 1 at i = 50, then stands for the
			// last 50 updates. The Min check below requires both feet to have followed past z =
			// 0.7.
			user.GlobalPosition = new float3(0f, 0f, MathX.Min(1f, i * 0.02f));
			world.Update();
		}
		Assert.True(MathX.Min(feet[0].GlobalPosition.z, feet[1].GlobalPosition.z) > 0.7f, $"feet at {feet[0].GlobalPosition}, {feet[1].GlobalPosition}");
	}

	[Fact]
	public void IKDraggableOffset_HandFollowsTheDraggedHandle()
	{
		World world = NewWorld();
		Slot avatar = NewSkeleton(world, out BoneNode root);
		VRIK ik = avatar.AttachComponent<VRIK>();
		ik.Solver.BoneReferences.AssignFrom(BipedRig.ClassifyBiped(avatar, root));
		ik.Solver.locomotion.Weight.Value = 0f;
		ik.SolveIK();
		Slot handle = world.AddSlot("Handle");
		handle.GlobalPosition = new float3(-0.3f, 1.2f, 0.3f);
		IKDraggableOffset drag = handle.AttachComponent<IKDraggableOffset>();
		drag.Solver.Target = ik.Solver;
		drag.PositionTarget.Target = ik.Solver.leftArm.IKPosition;
		drag.RotationTarget.Target = ik.Solver.leftArm.IKRotation;
		drag.Weight.Target = ik.Solver.leftArm.PositionWeight;
		world.Update();
		world.Update();
		AssertNear(handle.GlobalPosition, ik.Solver.leftArm.IKPosition.Value);
		// SolveIK is never called after the handle is set, so the hand reaching the handle shows
		// the two world updates both moved the target and ran the solve.
		Assert.True(MathX.Distance(ik.Solver.BoneReferences[BodyNode.LeftHand].GlobalPosition, handle.GlobalPosition) < 0.01f);
	}

	[Fact]
	public void TrigonometricIK_EndReachesTheTarget()
	{
		World world = NewWorld();
		Slot root = world.AddSlot("Limb");
		Slot a = root.AddSlot("A");
		Slot b = a.AddSlot("B");
		b.LocalPosition = new float3(0f, -0.5f, 0.01f);
		Slot c = b.AddSlot("C");
		c.LocalPosition = new float3(0f, -0.5f, 0f);
		Slot target = world.AddSlot("Target");
		// The target is 0.7 from A at the origin (0.09 + 0.36 + 0.04 = 0.49, whose square root is
		// 0.7). That is within the two 0.5 segments' reach of 1, so the end can land on it within
		// 0.001, and the 0.01 z offset on B gives the middle joint a bend.
		target.GlobalPosition = new float3(0.3f, -0.6f, 0.2f);
		TrigonometricIK ik = root.AttachComponent<TrigonometricIK>();
		foreach ((ChainBone bone, Slot slot) in new[] { (ik.BaseBone, a), (ik.MidBone, b), (ik.EndBone, c) })
		{
			bone.Bone.Target = slot;
			bone.SetupFromBone();
		}
		ik.TargetEffector.Target = target;
		world.Update();
		Assert.True(MathX.Distance(c.GlobalPosition, target.GlobalPosition) < 0.001f);
	}

	[Fact]
	public void Nameplate_FollowsTheHeadAndTurnsUprightToTheViewer()
	{
		World world = NewWorld();
		NewUser(world, out AvatarObjectSlot head);
		// The user's head slot becomes the Head slot, which NewUser placed at local height 1.7.
		world.LocalUser.Root.HeadSlot = head.Slot.Parent;
		world.LocalUser.Root.Slot.LocalScale = new float3(2f, 2f, 2f);
		Slot plate = world.AddSlot("Plate");
		plate.LocalRotation = floatQ.Euler(0f, 90f, 0f);
		NameplateHelper.SetupLookAtPositioner(plate, world.LocalUser, new float3(0f, 0.3f, 0f));
		world.Update();
		world.Update();
		// The offset is in the user's root space (scaled by 2); the plate turns about up only.
		AssertNear(new float3(0f, 4f, 0f), plate.GlobalPosition);
		AssertNear(float3.Forward, plate.Forward);
	}

	[Fact]
	public void TransformStreamDriver_OwnerWritesGoOutOnTheStream()
	{
		World world = NewWorld();
		ValueStream<float3> stream = world.LocalUser.AddStream<ValueStream<float3>>();
		Slot node = world.AddSlot("Node");
		TransformStreamDriver driver = node.AttachComponent<TransformStreamDriver>();
		driver.PositionStream.Target = stream;
		driver.Position.Target = node.Position_Field;
		node.LocalPosition = new float3(1f, 2f, 3f);
		// The local user owns the stream, so the driver sends its local write out, and the node
		// still holds (1, 2, 3) after the update.
		world.Update();
		AssertNear(new float3(1f, 2f, 3f), node.LocalPosition);
		AssertNear(new float3(1f, 2f, 3f), stream.Value);
	}
}
