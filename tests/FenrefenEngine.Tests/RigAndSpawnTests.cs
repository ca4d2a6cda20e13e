/*
 * Drives rigging, skinning, spawning, consumable, scaling, driver, animation and locomotion
 * components in test worlds. The engine's update loop is stepped until asynchronous work such as
 * asset loads, auto-rigging and computations has finished. RunUntil is the shared wait, and RigBox
 * builds the skinned box that two tests use. BlendShapeBody writes a mesh file to the local temp
 * path so that a StaticMesh can load it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.CommonAvatar;
using Renderite.Shared;
using Xunit;

namespace FenrefenEngine.Tests;

public class RigAndSpawnTests
{
	/// <summary>
	/// Up to 500 steps of 1/60 s with 5 ms real delays, so background tasks get time to finish. The
	/// final assert turns a timeout into a test failure.
	/// </summary>
	private static async Task RunUntil(World world, Func<bool> condition)
	{
		for (int i = 0; i < 500 && !condition(); i++)
		{
			world.Engine.RunUpdateLoop(1f / 60f);
			await Task.Delay(5);
		}
		Assert.True(condition());
	}

	private static void AssertNear(float3 expected, float3 actual)
	{
		// Passes when the two points are less than 0.001 apart; on failure the message shows both
		// values.
		Assert.True(MathX.Distance(expected, actual) < 0.001f, $"expected {expected}, got {actual}");
	}

	/// <summary>A box skinned by the rig tool to a rig of two bones, one at each end of it.</summary>
	private static async Task<(SkinnedMeshRenderer skin, Slot upper)> RigBox(World world)
	{
		// The box is 1 tall and centred on the model, so its faces are at y ±0.5. The lower bone
		// sits at y -0.5, and the upper at -0.5 + 0.75 = 0.25 in model space.
		Slot model = world.AddSlot("Model");
		BoxMesh box = model.AttachComponent<BoxMesh>();
		box.Size.Value = new float3(0.2f, 1f, 0.2f);
		MeshRenderer renderer = model.AttachMesh(box, null);
		RigTool tool = world.AddSlot("Tool").AttachComponent<RigTool>();
		Rig rig = model.AttachComponent<Rig>();
		Slot lower = model.AddSlot("Lower");
		lower.LocalPosition = new float3(0f, -0.5f, 0f);
		Slot upper = lower.AddSlot("Upper");
		upper.LocalPosition = new float3(0f, 0.75f, 0f);
		rig.Bones.Add(lower);
		rig.Bones.Add(upper);
		tool.SelectRig(rig);
		// AutoRig is called only once the box mesh asset is available. After that, both the
		// rigging task and the load of the added SkinnedMeshRenderer are awaited.
		await RunUntil(world, () => renderer.Mesh.IsAssetAvailable);
		Task rigging = renderer.AutoRig(rig);
		await RunUntil(world, () => rigging.IsCompleted && model.GetComponent<SkinnedMeshRenderer>()?.IsLoaded == true);
		return (model.GetComponent<SkinnedMeshRenderer>(), upper);
	}

	[Fact]
	public async Task RigTool_GrowsABoneAtItsTip_AndSkinsAMeshToTheRig()
	{
		World world = TestEngine.NewWorld();
		(SkinnedMeshRenderer skin, Slot upper) = await RigBox(world);
		// The first MeshRenderer found on the slot is the skinned one.
		Assert.True(skin.Slot.GetComponent<MeshRenderer>() == skin);
		// The bone order is lower then upper, which makes index 0 lower and index 1 upper in the
		// bindings below.
		Assert.Equal(new[] { upper.Parent, upper }, skin.Bones);
		Elements.Assets.MeshX mesh = skin.MeshData;
		// The top face is nearest the upper bone's link end, the bottom face the lower bone.
		for (int v = 0; v < mesh.VertexCount; v++)
		{
			// Binding 0 of every vertex must carry weight 1, so each vertex follows exactly one
			// bone, identified by its index in skin.Bones.
			mesh.RawBoneBindings[v].GetBinding(0, out int bone, out float weight);
			Assert.Equal(1f, weight);
			Assert.Equal(mesh.RawPositions[v].y > 0f ? 1 : 0, bone);
		}

		// The upper bone's proxy draws its link down to the lower bone.
		Slot link = upper.FindChild((Slot s) => s.Name == "LinkVisual");
		// The LinkVisual's local forward point maps to the parent bone's global position.
		AssertNear(upper.Parent.GlobalPosition, link.LocalPointToGlobal(float3.Forward));
		RigTool tool = world.RootSlot.FindChild((Slot s) => s.Name == "Tool").GetComponent<RigTool>();
		tool.SelectBone(upper.GetComponent<RigBoneProxy>());
		// With the upper bone selected, the tool is moved and pressed. The new bone must be a
		// child of upper, be in the rig, be selected, and sit at the tool's Tip.
		tool.Slot.LocalPosition = new float3(0.3f, 1f, 0f);
		tool.OnPrimaryPress();
		Slot grown = tool.SelectedBone.Target.Slot;
		Assert.Same(upper, grown.Parent);
		Assert.Contains(grown, tool.CurrentRig.Target.Bones);
		AssertNear(tool.Tip, grown.GlobalPosition);
	}

	[Fact]
	public async Task TransferRig_KeepsEachBlendShapeWeightWithItsName_DroppingShapesTheSourceLacks()
	{
		World world = TestEngine.NewWorld();
		// The source has shapes A and B; the target has A, X, Y and B weighted 0.1 to 0.4. After
		// the transfer only A and B remain, keeping 0.1 and 0.4.
		SkinnedMeshRenderer source = BlendShapeBody(world, "Source", new[] { "A", "B" }, new[] { 0f, 0f });
		SkinnedMeshRenderer target = BlendShapeBody(world, "Target", new[] { "A", "X", "Y", "B" }, new[] { 0.1f, 0.2f, 0.3f, 0.4f });
		// Both meshes must be loaded before TransferRig is called.
		await RunUntil(world, () => source.MeshData != null && target.MeshData != null);
		RigHelper.TransferRig(source.Slot.Parent.GetComponent<Rig>(), target.Slot.Parent.GetComponent<Rig>());
		Assert.Equal(new[] { 0.1f, 0.4f }, target.BlendShapeWeights.ToArray());
	}

	/// <summary>A rig slot holding a "Body" renderer of a triangle with the named blend shapes.</summary>
	private static SkinnedMeshRenderer BlendShapeBody(World world, string name, string[] shapes, float[] weights)
	{
		Elements.Assets.MeshX meshx = new Elements.Assets.MeshX();
		// A mesh of one triangle; each named blend shape gets a single frame at weight 1.
		meshx.AddSubmesh<Elements.Assets.TriangleSubmesh>().AddTriangle(meshx.AddVertex(float3.Zero), meshx.AddVertex(float3.Right), meshx.AddVertex(float3.Up));
		foreach (string shape in shapes)
		{
			meshx.AddBlendShape(shape).AddFrame(1f);
		}
		// The temporary folder may not exist yet, so it is created before the file is saved into
		// it.
		System.IO.Directory.CreateDirectory(world.Engine.LocalDB.TemporaryPath);
		string file = System.IO.Path.Combine(world.Engine.LocalDB.TemporaryPath, name + ".meshx");
		meshx.SaveToFile(file);
		Slot body = world.AddSlot(name).AddSlot("Body");
		// The Rig goes on the body's parent, which is the slot passed to TransferRig.
		body.Parent.AttachComponent<Rig>();
		StaticMesh mesh = body.AttachComponent<StaticMesh>();
		mesh.URL.Value = new Uri(file);
		SkinnedMeshRenderer renderer = body.AttachComponent<SkinnedMeshRenderer>();
		renderer.Mesh.Target = mesh;
		foreach (float weight in weights)
		{
			renderer.BlendShapeWeights.Add(weight);
		}
		return renderer;
	}

	[Fact]
	public async Task SkinnedMeshPositioner_StaysOnTheSurface_AsTheBoneMoves()
	{
		World world = TestEngine.NewWorld();
		(SkinnedMeshRenderer skin, Slot upper) = await RigBox(world);
		Slot pin = world.AddSlot("Pin");
		pin.GlobalPosition = new float3(0f, 0.55f, 0f);
		SkinnedMeshPositioner positioner = pin.AttachComponent<SkinnedMeshPositioner>();
		positioner.Skin.Target = skin;
		// ComputeParameters is private and takes no arguments, so it is invoked by reflection
		// inside StartTask. Its bool result must be true.
		MethodInfo compute = typeof(SkinnedMeshPositioner).GetMethod("ComputeParameters", BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
		Task<bool> computing = positioner.StartTask(() => (Task<bool>)compute.Invoke(positioner, null));
		await RunUntil(world, () => computing.IsCompleted);
		Assert.True(await computing);
		// The nearest surface is the top face, 0.05 below the pin.
		Assert.Equal(0.05f, positioner.LocalPosition.Value.Magnitude, 4);
		// After one update the pin stays where it was. The top-face vertices are bound fully to
		// the upper bone, so moving that bone 0.4 in x moves the pin by the same 0.4.
		world.Engine.RunUpdateLoop(1f / 60f);
		AssertNear(new float3(0f, 0.55f, 0f), pin.GlobalPosition);
		upper.LocalPosition += new float3(0.4f, 0f, 0f);
		world.Engine.RunUpdateLoop(1f / 60f);
		AssertNear(new float3(0.4f, 0.55f, 0f), pin.GlobalPosition);
	}

	[Fact]
	public void Consumable_IsConsumedByTheUserWhoseHeadComesNear()
	{
		World world = TestEngine.NewWorld();
		Slot user = world.AddSlot("User");
		// The user root names the local user, and HeadSlot gives the consumable a head to measure
		// distance from.
		user.AttachComponent<UserRoot>().ActiveUser = world.LocalUser;
		Slot head = user.AddSlot("Head");
		world.LocalUser.Root.HeadSlot = head;
		// The head starts 0.5 from the food, too far away, so twenty updates must start nothing.
		head.LocalPosition = new float3(0f, 1.7f, 0.5f);
		Slot food = world.AddSlot("Food");
		food.LocalPosition = new float3(0f, 1.7f, 0f);
		Consumable consumable = food.AttachComponent<Consumable>();
		// Stage 0 is shortened to 0.02 s so that consumption can finish within the loop below.
		consumable.Stages[0].ConsumeTime.Value = 0.02f;
		consumable.DestroyOnConsumed.Value = true;
		for (int i = 0; i < 20; i++)
		{
			world.Engine.RunUpdateLoop(1f / 60f);
		}
		Assert.Null(consumable.CurrentlyConsumingUser.Target);
		// Within the start threshold (0.09) it starts; between it and the radius it goes on.
		head.LocalPosition = new float3(0f, 1.7f, 0.05f);
		for (int i = 0; i < 6 && consumable.CurrentlyConsumingUser.Target == null; i++)
		{
			world.Engine.RunUpdateLoop(1f / 60f);
		}
		Assert.Same(world.LocalUser, consumable.CurrentlyConsumingUser.Target);
		// 0.095 is beyond the 0.09 start distance, yet consumption continues. With 5 ms real
		// sleeps between updates it passes 0.02 s and removes the food.
		head.LocalPosition = new float3(0f, 1.7f, 0.095f);
		for (int i = 0; i < 50 && !food.IsRemoved; i++)
		{
			System.Threading.Thread.Sleep(5);
			world.Engine.RunUpdateLoop(1f / 60f);
		}
		Assert.True(food.IsRemoved);
	}

	[Fact]
	public void Consumable_ItsDefaultStageTakesTimeToConsume()
	{
		World world = TestEngine.NewWorld();
		Slot user = world.AddSlot("User");
		user.AttachComponent<UserRoot>().ActiveUser = world.LocalUser;
		Slot head = user.AddSlot("Head");
		world.LocalUser.Root.HeadSlot = head;
		head.LocalPosition = new float3(0f, 1.7f, 0.05f);
		Slot food = world.AddSlot("Food");
		food.LocalPosition = new float3(0f, 1.7f, 0f);
		Consumable consumable = food.AttachComponent<Consumable>();
		// The stage time is left at its default, unlike in the previous test.
		consumable.DestroyOnConsumed.Value = true;
		for (int i = 0; i < 10; i++)
		{
			world.Engine.RunUpdateLoop(1f / 60f);
		}
		// The user is consuming it, but a few updates are far from the stage's two seconds.
		Assert.Same(world.LocalUser, consumable.CurrentlyConsumingUser.Target);
		Assert.False(food.IsRemoved);
		// Ten updates are too few to finish stage 0, so the index is still 0.
		Assert.Equal(0, consumable.CurrentStageIndex.Value);
	}

	[Fact]
	public async Task SimpleUserSpawn_GivesAUserARootWhenTheWorldStarts_ItsHeadStandingOnAScreen_AndAnotherAfterARespawn()
	{
		Engine engine = TestEngine.Start("screen");
		World world = engine.WorldManager.StartLocal();
		// The platform's headset (a head pose node), as the cloud would give it.
		Slot headset = world.AddSlot("Headset");
		headset.AttachComponent<AvatarPoseNode>().Node.Value = BodyNode.Head;
		// The headset slot is saved to a temp file and stored as the local cache record for the
		// platform's headset URL. The slot is then destroyed, so it no longer exists in the world.
		string file = System.IO.Path.GetTempFileName();
		DataTreeConverter.Save(headset.SaveObject(DependencyHandling.BreakAll).Root, file);
		headset.Destroy();
		await engine.LocalDB.StoreCacheRecordAsync(DefaultAvatarHelper.HeadsetURL(engine.Cloud.Platform), file);
		Slot controllers = world.AddSlot("Controllers");
		controllers.AttachComponent<SimpleUserSpawn>();
		controllers.AttachComponent<CommonAvatarBuilder>();
		// Waits until the local user has a root whose head node slot has something equipped.
		await RunUntil(world, () => world.LocalUser.Root?.Slot.FindSlotForNodeInChildren(BodyNode.Head).HasEquipped == true);
		UserRoot first = world.LocalUser.Root;
		// The screen's simulated head stands the user's head slot up (a template or cloud avatar
		// waits for it).
		await RunUntil(world, () => first.LocalHeadPosition.y > 1f);
		// The builder's locomotion modules are copied into the user's own root.
		Assert.Equal(4, first.Slot.GetComponent<LocomotionController>().LocomotionModules.Count((ILocomotionModule m) => m.Slot.IsChildOf(first.Slot)));
		// Destroying the first root must lead to a new root, different from it.
		first.Slot.Destroy();
		await RunUntil(world, () => world.LocalUser.Root != null && world.LocalUser.Root != first);
		await engine.Shutdown();
	}

	[Fact]
	public void SpawnArc_SeatsUsersEitherSideOfTheCentre_FacingIt()
	{
		World world = TestEngine.NewWorld();
		SpawnArc arc = world.AddSlot("Arc").AttachComponent<SpawnArc>();
		arc.Radius.Value = 2f;
		arc.UsersPerArc.Value = 2;
		// Makes a user root for the local user with a head slot, spawns it through the arc, and
		// returns the head's position.
		float3 Spawn(out Slot userSlot)
		{
			userSlot = world.AddSlot("User");
			UserRoot root = userSlot.AttachComponent<UserRoot>();
			root.ActiveUser = world.LocalUser;
			root.HeadSlot = userSlot.AddSlot("Head");
			arc.Spawn(root);
			return root.HeadPosition;
		}
		// The first seat is (0, 0, 2) rotated by AxisAngle(up, 5). The second mirrors it in x, and
		// the third repeats the first 0.3 higher.
		float3 side = floatQ.AxisAngle(float3.Up, 5f) * new float3(0f, 0f, 2f);
		AssertNear(side, Spawn(out Slot first));
		Assert.Same(arc.Slot, first.Parent);
		// The first user faces the centre, opposite to its own offset.
		AssertNear(-side.Normalized, first.Forward);
		AssertNear(new float3(-side.x, 0f, side.z), Spawn(out _));
		// The third user starts the next arc, a row higher.
		AssertNear(side + new float3(0f, 0.3f, 0f), Spawn(out _));
	}

	[Fact]
	public void ScaleElement_TouchSelectsIt_AndItsGroupGrowsItAndShrinksTheRest()
	{
		World world = TestEngine.NewWorld();
		Slot row = world.AddSlot("Row");
		ScaleGroup group = row.AttachComponent<ScaleGroup>();
		// A high smoothing speed lets 100 updates reach the target scales.
		group.SmoothSpeed.Value = 100f;
		ScaleElement a = row.AddSlot("A").AttachComponent<ScaleElement>();
		ScaleElement b = row.AddSlot("B").AttachComponent<ScaleElement>();
		TouchSource finger = world.AddSlot("Finger").AttachComponent<TestTouchSource>();
		// A begin touch on element a from a physical touch source.
		void Touch() => a.OnTouch(new TouchEventInfo(EventState.Begin, EventState.Begin, float3.Zero, float3.Zero, float3.Forward, TouchType.Physical, finger));
		void Settle()
		{
			for (int i = 0; i < 100; i++)
			{
				System.Threading.Thread.Sleep(2);
				world.Engine.RunUpdateLoop(1f / 60f);
			}
		}
		Touch();
		Assert.Same(a, group.SelectedElement.Target);
		Settle();
		// The selected element grows to 1.5 and the other shrinks to 0.75.
		AssertNear(float3.One * 1.5f, a.Slot.LocalScale);
		AssertNear(float3.One * 0.75f, b.Slot.LocalScale);
		// A second touch on the selected element clears the selection: all go back to one.
		Touch();
		Settle();
		AssertNear(float3.One, a.Slot.LocalScale);
		AssertNear(float3.One, b.Slot.LocalScale);
	}

	[Fact]
	public void PositionDeltaDriver_DrivesTheOffsetInItsSpace_AsTheTargetMoves()
	{
		World world = TestEngine.NewWorld();
		Slot origin = world.AddSlot("Origin");
		// The delta target − origin = (0, 2, 4), divided by the space's scale of 2, gives (0, 1,
		// 2). Then (0, 0, 3) normalized gives forward.
		origin.LocalPosition = new float3(1f, 0f, 0f);
		Slot target = world.AddSlot("Target");
		target.LocalPosition = new float3(1f, 2f, 4f);
		Slot space = world.AddSlot("Space");
		space.LocalScale = float3.One * 2f;
		Slot output = world.AddSlot("Output");
		PositionDeltaDriver driver = world.AddSlot("Driver").AttachComponent<PositionDeltaDriver>();
		driver.Origin.Target = origin;
		driver.Target.Target = target;
		driver.VectorSpace.LocalSpace.Target = space;
		driver.Vector.Target = output.Position_Field;
		world.Update();
		AssertNear(new float3(0f, 1f, 2f), output.LocalPosition);
		target.LocalPosition = new float3(1f, 0f, 3f);
		driver.Normalized.Value = true;
		world.Update();
		AssertNear(float3.Forward, output.LocalPosition);
	}

	[Fact]
	public async Task Animator_PlaysTheClipsTracksOntoItsFields()
	{
		World world = TestEngine.NewWorld();
		// A 2 s clip with one float3 track from zero to (0, 4, 0). Played at 0.5 s, the assert
		// expects (0, 1, 0), a quarter of the way along.
		Elements.Assets.AnimX clip = new Elements.Assets.AnimX(2f, "Move");
		Elements.Assets.CurveFloat3AnimationTrack track = clip.AddTrack<Elements.Assets.CurveFloat3AnimationTrack>();
		track.InsertKeyFrame(float3.Zero, 0f);
		track.InsertKeyFrame(new float3(0f, 4f, 0f), 2f);
		string file = System.IO.Path.Combine(world.Engine.LocalDB.TemporaryPath, "move.animx");
		System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
		clip.SaveToFile(file);
		Slot slot = world.AddSlot("Animated");
		StaticAnimationProvider provider = slot.AttachComponent<StaticAnimationProvider>();
		provider.URL.Value = new Uri(file);
		Animator animator = slot.AttachComponent<Animator>();
		animator.Clip.Target = provider;
		animator.Fields.Add(slot.Position_Field);
		animator.Fields.Add(slot.Rotation_Field);
		animator.Playback.Position = 0.5f;
		// The clip loads from the file asynchronously, so updates run until the position starts to
		// move.
		await RunUntil(world, () => slot.LocalPosition.y > 0f);
		AssertNear(new float3(0f, 1f, 0f), slot.LocalPosition);
		// The second field has no track: it is left alone.
		Assert.Equal(floatQ.Identity, slot.LocalRotation);
	}

	[Fact]
	public void SlideLocomotion_PutsTheFeetOnTheGround_TheColliderToolSwapsItForWalkRun()
	{
		World world = TestEngine.NewWorld();
		Slot floor = world.AddSlot("Floor");
		// The floor box is 1 tall at y -0.5, so its top is at y 0. The user starts 0.4 above it,
		// and slide locomotion must put them on the floor within three updates.
		floor.LocalPosition = new float3(0f, -0.5f, 0f);
		floor.AttachComponent<BoxCollider>().Size.Value = new float3(10f, 1f, 10f);
		Slot user = world.AddSlot("User");
		user.LocalPosition = new float3(0f, 0.4f, 0f);
		user.AttachComponent<UserRoot>().ActiveUser = world.LocalUser;
		Slot head = user.AddSlot("Head");
		head.LocalPosition = new float3(0f, 1.7f, 0f);
		world.LocalUser.Root.HeadSlot = head;
		LocomotionController controller = user.AddSlot("Locomotion").AttachComponent<LocomotionController>();
		SlideLocomotion slide = controller.LocomotionModulesRoot.AddSlot("Slide").AttachComponent<SlideLocomotion>();
		controller.LocomotionModules.Add(slide);
		controller.ActiveModuleIndex.Value = 0;
		for (int i = 0; i < 3; i++)
		{
			world.Engine.RunUpdateLoop(1f / 60f);
		}
		AssertNear(float3.Zero, user.GlobalPosition);
		Assert.Same(floor.GetComponent<BoxCollider>(), controller.CurrentGroundCollider);

		// The builder's modules slot gets a slide module. EnsureWalkRun is private and is called
		// by reflection with two null arguments; it must remove the slide module and keep the
		// PhysicalLocomotion count unchanged.
		CommonAvatarBuilder builder = world.AddSlot("Builder").AttachComponent<CommonAvatarBuilder>();
		Slot modules = builder.LocomotionModules.Target;
		modules.AddSlot("Slide").AttachComponent<SlideLocomotion>();
		int walks = modules.GetComponentsInChildren<PhysicalLocomotion>().Count;
		CharacterColliderSetterTool tool = world.AddSlot("Tool").AttachComponent<CharacterColliderSetterTool>();
		typeof(CharacterColliderSetterTool).GetMethod("EnsureWalkRun", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tool, new object[] { null, null });
		Assert.Null(modules.GetComponentInChildren<SlideLocomotion>());
		Assert.Equal(walks, modules.GetComponentsInChildren<PhysicalLocomotion>().Count);
	}
}
