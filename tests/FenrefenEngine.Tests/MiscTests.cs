/*
 * Exercises assorted components in test worlds and one in the userspace world. These are the
 * aligners, a UI positioner, a Bezier curve, a playback seeker, a maze generator, gaussian splat
 * tools, an exploding item, a subtitle provider, a repulsion tree and a screen/VR toggle. Each
 * test sets fields, runs updates and asserts on positions, sizes or asset data. UpdateUntil polls
 * for results that arrive asynchronously, such as loaded assets. TestAnimationUser exists only to
 * hold an animation asset reference.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine;
using Renderite.Shared;
using Xunit;

namespace FenrefenEngine.Tests;

/// <summary>
/// Holds an animation asset, so that its provider makes it.
/// </summary>
public class TestAnimationUser : Component
{
	public readonly AssetRef<Animation> Clip;
}

/// <summary>
/// Aligners, the curve, the playback seeker, the maze, the splat box tool, the April fools
/// explosion, the screen/VR toggle and the subtitles.
/// </summary>
public class MiscTests
{
	/// <summary>
	/// Vectors count as equal within a distance of 0.001, and the failure message shows both.
	/// </summary>
	private static void AssertNear(float3 expected, float3 actual)
	{
		Assert.True(MathX.Distance(expected, actual) < 0.001f, $"expected {expected}, got {actual}");
	}

	/// <summary>
	/// Updates with 10 ms real pauses until the condition holds, giving up after 500 tries; the
	/// final assert fails the test if the condition never held.
	/// </summary>
	private static async Task UpdateUntil(World world, Func<bool> condition)
	{
		for (int i = 0; i < 500 && !condition(); i++)
		{
			world.Update();
			await Task.Delay(10);
		}
		Assert.True(condition());
	}

	/// <summary>
	/// The aligner measures each target by its BoxCollider bounds.
	/// </summary>
	private static Slot Box(Slot parent, float3 size)
	{
		Slot slot = parent.AddSlot("Box");
		slot.AttachComponent<BoxCollider>().Size.Value = size;
		return slot;
	}

	[Fact]
	public void AxisAligner_StacksTargetsDownByTheirBounds_LeftAlignedAndCentred()
	{
		World world = TestEngine.NewWorld();
		Slot panel = world.AddSlot("Panel");
		AxisAligner aligner = panel.AttachComponent<AxisAligner>();
		aligner.Direction.Value = AxisAligner.AxisDir.Yneg;
		aligner.ElementAxisXAlign.Value = AxisAligner.Align.Pos;
		aligner.ElementAxisZAlign.Value = AxisAligner.Align.Mid;
		aligner.GlobalAxisXAlign.Value = AxisAligner.Align.Mid;
		aligner.GlobalAxisZAlign.Value = AxisAligner.Align.Mid;
		aligner.GlobalAxisYAlign.Value = AxisAligner.Align.Neg;
		aligner.Separation.Value = 0.1f;
		Slot a = Box(panel, new float3(1f, 0.2f, 0.1f));
		Slot b = Box(panel, new float3(0.5f, 0.4f, 0.1f));
		aligner.AddTarget(a);
		aligner.AddTarget(b);
		world.Update();
		// Worked layout: a, 0.2 high, stacks down from 0 and is centred at y -0.1. After the 0.1
		// separation, b, 0.4 high, runs from -0.3 to -0.7 and is centred at -0.5. The left edges
		// line up at x -0.5: a spans -0.5 to 0.5, so b, 0.5 wide, is centred at -0.25.
		AssertNear(new float3(0f, -0.1f, 0f), a.LocalPosition);
		AssertNear(new float3(-0.25f, -0.5f, 0f), b.LocalPosition);
		// Excluded bounds take no room: b is a point below a and the separation.
		aligner.ExcludeList.Add(b.GetComponent<BoxCollider>());
		world.Update();
		// b now stands at a's bottom (-0.2) less the 0.1 separation, on the shared left edge at x
		// -0.5.
		AssertNear(new float3(-0.5f, -0.3f, 0f), b.LocalPosition);
	}

	[Fact]
	public void AxisRotationAligner_TurnsItsDirectionOntoTheTarget_KeepingExternalRotationAsBase()
	{
		World world = TestEngine.NewWorld();
		Slot slot = world.AddSlot("Parent").AddSlot("Aligned");
		AxisRotationAligner aligner = slot.AttachComponent<AxisRotationAligner>();
		aligner.TargetDirection.Value = float3.Right;
		world.Update();
		// The slot's up axis is turned onto TargetDirection.
		AssertNear(float3.Right, slot.LocalRotation * float3.Up);
		// A rotation written from outside is kept as the aligner's base. A 90 degree yaw leaves up
		// unchanged, so up still maps onto right, and the written value is stored in the aligner's
		// LocalRotation.
		slot.LocalRotation = floatQ.Euler(0f, 90f, 0f);
		AssertNear(float3.Right, slot.LocalRotation * float3.Up);
		Assert.Equal(floatQ.Euler(0f, 90f, 0f), aligner.LocalRotation.Value);
	}

	[Fact]
	public void UserInterfacePositioner_FollowsTheHeadOnlyPastTheActivationDistance()
	{
		World world = TestEngine.NewWorld();
		UserRoot root = world.AddSlot("User").AttachComponent<UserRoot>();
		root.ActiveUser = world.LocalUser;
		Slot head = root.Slot.AddSlot("Head");
		head.LocalPosition = new float3(0f, 1.7f, 0f);
		head.LocalRotation = floatQ.Euler(30f, 90f, 0f);
		root.HeadSlot = head;
		Slot ui = world.AddSlot("UI");
		UserInterfacePositioner positioner = ui.AttachComponent<UserInterfacePositioner>();
		positioner.UseHead.Value = true;
		world.Update();
		// TeleportAtTarget snaps the UI straight to the head's position and facing rotation.
		positioner.TeleportAtTarget();
		AssertNear(head.GlobalPosition, ui.GlobalPosition);
		Assert.True(MathX.Angle(root.HeadFacingRotation, ui.GlobalRotation) < 0.1f);
		// Moving the head 0.5 leaves the target where it was, while moving it 1 away updates it,
		// so the activation distance lies between the two.
		head.LocalPosition = new float3(0.5f, 1.7f, 0f);
		world.Update();
		AssertNear(new float3(0f, 1.7f, 0f), positioner.TargetPosition.Value);
		head.LocalPosition = new float3(1f, 1.7f, 0f);
		world.Update();
		AssertNear(new float3(1f, 1.7f, 0f), positioner.TargetPosition.Value);
	}

	[Fact]
	public void BezierCurve_WritesItsPointsAndTangentOffsetsIntoTheCurve()
	{
		World world = TestEngine.NewWorld();
		Slot root = world.AddSlot("Curve");
		BezierTubeMesh tube = root.AttachComponent<BezierTubeMesh>();
		BezierCurve curve = root.AttachComponent<BezierCurve>();
		// The curve writes its data into the tube mesh's point list.
		curve.AssignCurveData.Target = tube.Points;
		for (int i = 0; i < 2; i++)
		{
			CurvePoint point = root.AddSlot("Point").AttachComponent<CurvePoint>();
			point.Point = new float3(i, 0f, 0f);
			point.RightTangentSource.Target = point.Slot.AddSlot("Right");
			// Only right tangent sources are set; the missing left tangents come out as zero.
			point.RightTangentSource.Target.LocalPosition = new float3(0f, 0.5f, 0f);
			curve.Points.Add(point);
		}
		world.Update();
		Assert.Equal(2, tube.Points.Count);
		AssertNear(new float3(1f, 0f, 0f), tube.Points[1].value);
		AssertNear(new float3(0f, 0.5f, 0f), tube.Points[0].rightTangent);
		AssertNear(float3.Zero, tube.Points[0].leftTangent);
	}

	[Fact]
	public async Task ButtonPlaybackSeeker_PressSeeksAlongTheButton_VerticalUsesItsHeight()
	{
		World world = TestEngine.NewWorld();
		Slot slot = world.AddSlot("Player");
		AudioClipPlayer player = slot.AttachComponent<AudioClipPlayer>();
		player.Clip.Target = slot.AttachComponent<SineWaveClip>();
		ButtonPlaybackSeeker seeker = slot.AttachComponent<ButtonPlaybackSeeker>();
		seeker.Playback.Target = player;
		await UpdateUntil(world, () => player.ClipLength > 0);
		// The fourth argument is the press point normalized over the button: 0.25 across and 0.75
		// up.
		ButtonEventData press = new ButtonEventData(null, float3.Zero, float2.Zero, new float2(0.25f, 0.75f));
		seeker.Pressed(null, press);
		// The seeker is horizontal by default, so x picks the normalized playback position.
		Assert.Equal(0.25f, player.NormalizedPosition, 3);
		seeker.Vertical.Value = true;
		// Vertical mode uses y, and a drag (Pressing) seeks just as a press does.
		seeker.Pressing(null, press);
		Assert.Equal(0.75f, player.NormalizedPosition, 3);
	}

	[Fact]
	public void MazeGenerator_BuildsAPerfectMazeOfWallBlocks_OpenAtItsPoints_ReplacingTheLastOne()
	{
		World world = TestEngine.NewWorld();
		MazeGenerator maze = world.AddSlot("Maze Generator").AttachComponent<MazeGenerator>();
		// 3 by 2 cells, with Point1 setting one of the openings.
		maze.Cells.Value = new int2(3, 2);
		maze.Point1.Value = new int2(2, 1);
		maze.Generate();
		world.Update();
		// The second Generate replaces the first maze: only one Maze child is left that is not
		// removed.
		maze.Generate();
		world.Update();
		world.Update();
		Slot[] mazes = maze.Slot.Children.Where(c => c.Name == "Maze" && !c.IsRemoved).ToArray();
		Assert.Single(mazes);
		// 7 by 5 blocks, less the 6 cells, the 5 walls a spanning tree of them opens and the 2 doors.
		Assert.Equal(22, mazes[0].Children.Count(c => c.GetComponent<BoxCollider>() != null));
		Assert.DoesNotContain(mazes[0].Children, c => c.LocalPosition == new float3(0f, 1f, 2f));
	}

	[Fact]
	public void GaussianSplatTool_BoxSpansFromThePressToTheTip()
	{
		World world = TestEngine.NewWorld();
		world.AddSlot("User").AttachComponent<UserRoot>().ActiveUser = world.LocalUser;
		Slot template = world.AddSlot("Template");
		GaussianSplatTool.BoxInterface box = template.AttachComponent<GaussianSplatTool.BoxInterface>();
		// The template's box interface drives its collider size; each selection box is a copy
		// found apart from this template.
		box.Size.Target = template.AttachComponent<BoxCollider>().Size;
		GaussianSplatTool tool = world.AddSlot("Tool").AttachComponent<GaussianSplatTool>();
		tool.BoxSelectionTemplate.Target = box;
		float3 start = tool.Tip;
		// The press fixes the box's first corner at the tip. Moving the tool by (1, 0.5, -2) and
		// holding spans the box to the new tip.
		tool.OnPrimaryPress();
		tool.Slot.LocalPosition = new float3(1f, 0.5f, -2f);
		float3 end = tool.Tip;
		tool.OnPrimaryHold();
		Slot selection = world.LocalUserSpace.Children.Single(c => c != template && c.GetComponent<GaussianSplatTool.BoxInterface>() != null);
		AssertNear((start + end) * 0.5f, selection.GlobalPosition);
		// The box is centred between the two corners and sized by their distance on each axis, so
		// -2 on z becomes 2.
		AssertNear(new float3(1f, 0.5f, 2f), selection.GetComponent<BoxCollider>().Size.Value);
	}

	[Fact]
	public async Task DiagnosticGaussianSplat_BuildsItsSplats_ColorsConvertedFromTheirProfileToSRGB()
	{
		World world = TestEngine.NewWorld();
		Slot slot = world.AddSlot("Splats");
		DiagnosticGaussianSplat splats = slot.AttachComponent<DiagnosticGaussianSplat>();
		DiagnosticGaussianSplat.SplatData splat = splats.Splats.Add();
		splat.Position.Value = new float3(1f, 2f, 3f);
		SphericalHarmonicsL3<color> colors = default;
		// Only the first, constant coefficient is set, to a grey of 0.5.
		colors[0] = new color(0.5f, 0.5f, 0.5f, 1f);
		splat.Colors.Value = colors;
		slot.AttachComponent<GaussianSplatRenderer>().GaussianSplat.Target = splats;
		// The renderer's reference makes the asset load; the test waits until it holds the one
		// splat.
		await UpdateUntil(world, () => splats.Asset?.Data?.SplatCount == 1);
		GaussianCloud cloud = splats.Asset.Data;
		Assert.Equal(new float3(1f, 2f, 3f), cloud.Positions[0]);
		// 0.5 becomes about 0.7354 under the sRGB transfer curve: 1.055 × 0.5^(1/2.4) − 0.055.
		Assert.Equal(0.7354f, cloud.ColorData<SphericalHarmonicsL3<PixelRGB_Float>>()[0][0].g, 3);
	}

	[Fact]
	public void ViolentAprilFoolsExplosion_DestroyedItemsRenderersBloatWithCopiedMaterials()
	{
		World world = TestEngine.NewWorld();
		Slot item = world.AddSlot("Item");
		item.AttachComponent<ViolentAprilFoolsExplosion>();
		PBS_Metallic material = item.AttachComponent<PBS_Metallic>();
		material.AlbedoColor.Value = colorX.Red;
		MeshRenderer renderer = item.AddSlot("Mesh").AttachMesh<BoxMesh>(material).Slot.GetComponent<MeshRenderer>();
		// Destroying the item moves its renderers under a Violent Explosion slot at the root and
		// swaps each material for a displacing copy that keeps the albedo.
		item.Destroy();
		Slot root = world.RootSlot.FindChild("Violent Explosion");
		Assert.Same(root, renderer.Slot.Parent);
		PBS_DisplaceMetallic bloat = Assert.IsType<PBS_DisplaceMetallic>(renderer.Materials[0]);
		Assert.Equal(colorX.Red, bloat.AlbedoColor.Value);
		for (int i = 0; i < 5; i++)
		{
			world.Update();
		}
		// Over the updates the vertex displacement bias grows, which bloats the mesh.
		Assert.True(bloat.VertexDisplaceBias.Value > 0f);
	}

	[Fact]
	public async Task DynamicSubtitleProvider_LoadsCuesIntoATextTrack_EmptyBetweenThem()
	{
		World world = TestEngine.NewWorld();
		string file = Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N") + ".srt");
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		// Two cues, one from 1 to 3 s and one from 4.5 to 6 s; the first has two lines.
		File.WriteAllText(file, "1\n00:00:01,000 --> 00:00:03,000\nHello\nworld\n\n2\n00:00:04,500 --> 00:00:06,000\nBye\n");
		Slot slot = world.AddSlot("Subtitles");
		DynamicSubtitleProvider subtitles = slot.AttachComponent<DynamicSubtitleProvider>();
		subtitles.AssetURL.Value = new Uri(file);
		// Holding the provider in an asset reference makes it load the file.
		slot.AttachComponent<TestAnimationUser>().Clip.Target = subtitles;
		await UpdateUntil(world, () => subtitles.Asset?.Data?.TrackCount > 0);
		AnimX animation = subtitles.Asset.Data;
		DiscreteStringAnimationTrack track = Assert.IsType<DiscreteStringAnimationTrack>(animation.FindTrack("Subtitle", "Text"));
		// The duration ends where the last cue ends.
		Assert.Equal(6f, animation.GlobalDuration);
		Assert.Equal("Hello\nworld", track.Sample(2f));
		// Between cues and after the last one, the track samples to an empty string.
		Assert.Equal("", track.Sample(4f));
		Assert.Equal("Bye", track.Sample(5f));
		Assert.Equal("", track.Sample(7f));
	}

	[Fact]
	public async Task RepulsionTree_ItemsUnderTheSimulatorArePushedAwayFromItsRootAndEachOther()
	{
		World world = TestEngine.NewWorld();
		Slot root = world.AddSlot("Tree");
		root.AttachComponent<RepulsionTreeSimulator>();
		Slot a = root.AddSlot("A");
		a.LocalPosition = new float3(0.1f, 0f, 0f);
		a.AttachComponent<RepulsionTreeItem>();
		Slot b = root.AddSlot("B");
		b.LocalPosition = new float3(-0.1f, 0f, 0f);
		b.AttachComponent<RepulsionTreeItem>();
		// The items start 0.2 apart, and both must be pushed past ±0.2, away from the root and
		// from each other.
		await UpdateUntil(world, () => a.LocalPosition.x > 0.2f && b.LocalPosition.x < -0.2f);
	}
}

/// <summary>
/// The screen/VR toggle of the userspace world.
/// </summary>
[Collection("Userspace")]
public class ScreenModeTests
{
	[Fact]
	public async Task ScreenModeController_F8SwitchesVR_TheUserAndTheCursorUnlockFollow()
	{
		Engine engine = TestEngine.Start();
		World userspace = Userspace.UserspaceWorld;
		List<bool> changes = new List<bool>();
		// Every VR change event is recorded, to check that it fires once per toggle.
		engine.InputInterface.VRActiveChanged += changes.Add;
		userspace.RunSynchronously(delegate
		{
			userspace.AddSlot("Screen").AttachComponent<ScreenModeController>();
		});
		// Each frame sends a keyboard state with exactly these keys held and then updates
		// userspace; any key not passed counts as released.
		void Frame(params Key[] keys)
		{
			engine.InputInterface.UpdateInputs(new FrameStartData { keyboard = new KeyboardState { heldKeys = new HashSet<Key>(keys) } }, 0.016f);
			userspace.Update();
		}
		Frame();
		Assert.False(engine.InputInterface.VR_Active);
		// Pressing F8 switches to VR and unlocks the cursor.
		Frame(Key.F8);
		Assert.True(engine.InputInterface.VR_Active);
		Assert.True(userspace.Input.UnlockCursor);
		// An empty frame releases F8, so the next F8 is a new press; by then the local user's VR
		// flag has followed.
		Frame();
		Assert.True(userspace.LocalUser.VR_Active);
		Frame(Key.F8);
		Assert.False(engine.InputInterface.VR_Active);
		Assert.False(userspace.Input.UnlockCursor);
		// One event per toggle: on, then off.
		Assert.Equal(new[] { true, false }, changes);
		await engine.Shutdown();
	}
}
