/*
 * Tests legacy components: the segment circle menu, the session orb plate, a bounding box driver
 * for touch areas, the mesh visibility tool, and the conversion of legacy host access settings.
 * Most tests use a world from TestEngine.NewWorld and pump world updates until the components have
 * driven their outputs. Two tests load saved data after renaming or removing fields, to check that
 * older data still maps onto the current fields. The settings test runs in the "Userspace"
 * collection. It builds legacy data inside the userspace world and pumps the engine loop while the
 * conversion task is awaited.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using SkyFrost.Base;
using Xunit;

namespace FenrefenEngine.Tests;

/// <summary>
/// The legacy circle menu, session orbs and mesh visibility tool, and the legacy settings conversion.
/// </summary>
public class LegacyTests
{
	/// <summary>
	/// Runs updates back to back with no delay, for behaviour that settles within a fixed number of
	/// frames.
	/// </summary>
	private static void Update(World world, int count)
	{
		for (int i = 0; i < count; i++)
		{
			world.Update();
		}
	}

	[Fact]
	public void CircleMenuJob_AnArcSpreadsItsItemsAroundTheCenterAndTheSegmentsAndIconsFollow()
	{
		World world = TestEngine.NewWorld();
		LegacySegmentCircleMenuController menu = world.AddSlot("Menu").AttachComponent<LegacySegmentCircleMenuController>();
		// With the logo circle turned off, the items keep the angles that the arc assigns them.
		menu.LogoCircle.Value = false;
		LegacySegmentCircleMenuController.Item center = menu.CreateMenuItem(false, 1f, colorX.Red, null, "Center", null);
		LegacySegmentCircleMenuController.Item left = menu.CreateMenuItem(false, 1f, colorX.Red, null, "Left", null);
		LegacySegmentCircleMenuController.Item right = menu.CreateMenuItem(false, 1f, colorX.Red, null, "Right", null);
		// AddItemsArc places the first item at the centre and spreads the next two to its left and
		// right. Setting AngleMiddle on the centre item afterwards moves the whole arc.
		menu.AddItemsArc(center, left, right);
		center.AngleMiddle = 90f;
		// Two updates let the arc positions reach the neighbours and then the segment mesh and
		// icons.
		Update(world, 2);
		// Each neighbour stands one separation (5 degrees) away from the centre item's edge.
		Assert.Equal(center.AngleStart.Value - 5f, left.AngleEnd, 3);
		Assert.Equal(center.AngleEnd + 5f, right.AngleStart.Value, 3);
		// Index 2 is the third item added, the right-hand one, so its segment must share that
		// item's angles and colour.
		LegacyCircleSegmentMesh.MenuSegment segment = menu.LogoMenuMesh.IndependentSegments[2];
		Assert.Equal(right.AngleStart.Value, segment.AngleStart.Value, 3);
		Assert.Equal(colorX.Red, segment.FillColor.Value);
		// The icon position uses the negated middle angle, so the check computes the point the
		// same way.
		float3 middle = CircleSegmentShaderMesh.Generator.ComputePoint(-right.AngleMiddle, right.RadiusMiddle);
		Assert.True(MathX.Approximately(middle, right.IconRoot.Target.LocalPosition, 0.001f));
		right.Enabled.Value = false;
		Update(world, 1);
		// A disabled item's segment switches to the menu's disabled fill colour within one update.
		Assert.Equal(menu.DisabledFillColor.Value, segment.FillColor.Value);
	}

	[Fact]
	public void CircleMesh_DataSavedUnderTheOldFieldNamesLoadsIntoTheRenamedFields()
	{
		World world = TestEngine.NewWorld();
		LegacyCircleSegmentMesh mesh = world.AddSlot("Mesh").AttachComponent<LegacyCircleSegmentMesh>();
		mesh.RadiusStart.Value = 0.5f;
		mesh.Thickness.Value = 0.3f;
		// The slot is saved with all dependencies broken, so the saved tree can be edited and
		// reloaded as a separate copy.
		DataTreeDictionary saved = mesh.Slot.SaveObject(DependencyHandling.BreakAll).Root;
		// The dictionary that holds an "InnerCircle" key is the mesh's field dictionary, where the
		// two renamed fields also live.
		DataTreeDictionary fields = ParticleTests.FindWith(saved, "InnerCircle");
		foreach (string name in new[] { "RadiusStart", "Thickness" })
		{
			DataTreeNode field = fields[name];
			fields.Remove(name);
			// Each field's data is moved under its "Logo"-prefixed name, the form of data saved
			// before the rename.
			fields.Add("Logo" + name, field);
		}
		Slot loaded = world.AddSlot("Loaded");
		loaded.LoadObject(saved);
		LegacyCircleSegmentMesh old = loaded.GetComponent<LegacyCircleSegmentMesh>();
		// Loading must map the old names back onto RadiusStart and Thickness, keeping 0.5 and 0.3.
		Assert.Equal(0.5f, old.RadiusStart.Value);
		Assert.Equal(0.3f, old.Thickness.Value);
	}

	[Fact]
	public async Task CircleMenu_RingItemsTakeTheSlotsTheExpandedMeshGivesThem()
	{
		World world = TestEngine.NewWorld();
		LegacySegmentCircleMenuController menu = world.AddSlot("Menu").AttachComponent<LegacySegmentCircleMenuController>();
		for (int i = 0; i < 4; i++)
		{
			menu.AddMenuItem(inCircle: true);
		}
		// Full expansion starts the items' show animation, and the loop waits until item 0 is at
		// least 0.99 shown.
		menu.LogoMenuMesh.ExpandLerp.Value = 1f;
		for (int i = 0; i < 500 && menu.LogoMenuMesh.GetItemShowLerp(0) < 0.99f; i++)
		{
			world.Update();
			await Task.Delay(10);
		}
		// One more update applies the final positions to the icons before they are compared.
		world.Update();
		LegacySegmentCircleMenuController.Item item = menu.GetCircleItem(3);
		Assert.Equal(menu.LogoMenuMesh.GetItemPosition(3), item.IconRoot.Target.LocalPosition);
		// Each ring icon is scaled to the mesh's minimum segment size.
		Assert.Equal(menu.LogoMenuMesh.MenuSegmentMinSize, item.IconRoot.Target.LocalScale.x, 3);
	}

	[Fact]
	public void SessionOrbsJob_ListedSessionsGetOrbsOnThePlateAndEndedOnesLoseThem()
	{
		World world = TestEngine.NewWorld();
		SessionsManager sessions = world.Engine.Cloud.Sessions;
		LegacySessionOrbsController orbs = world.AddSlot("Orbs").AttachComponent<LegacySessionOrbsController>();
		// Two updates let the controller set up before sessions arrive.
		Update(world, 2);
		foreach (string id in new string[2] { "S-one", "S-two" })
		{
			// Both sessions are public with two users and one URL, which is enough for them to be
			// listed and get an orb.
			sessions.UpdateSessionInfo(new SessionInfo { SessionId = id, Name = id, ActiveUsers = 2, AccessLevel = SessionAccessLevel.Anyone, SessionURLs = new List<string> { "lnl://127.0.0.1/" + id } });
		}
		Update(world, 3);
		List<WorldOrb> spawned = orbs.Slot.GetComponentsInChildren<WorldOrb>();
		Assert.Equal(2, spawned.Count);
		// Orbs get distinct positions on the plate and do not stack.
		Assert.NotEqual(spawned[0].Slot.LocalPosition, spawned[1].Slot.LocalPosition);
		// DateTime.MaxValue with force makes the removal happen, so the next updates drop that
		// session's orb.
		sessions.RemoveSession("S-one", DateTime.MaxValue, force: true);
		Update(world, 3);
		WorldOrb left = Assert.Single(orbs.Slot.GetComponentsInChildren<WorldOrb>());
		// The remaining orb shows the name and user count of the session it stands for.
		Assert.Equal("S-two", left.WorldName);
		Assert.Equal(2, left.ActiveUsers.Value);
	}

	[Fact]
	public void SessionOrbs_AtMaxOrbsOnlyTheBusiestSessionsGetOne()
	{
		World world = TestEngine.NewWorld();
		LegacySessionOrbsController orbs = world.AddSlot("Orbs").AttachComponent<LegacySessionOrbsController>();
		orbs.MaxOrbs.Value = 1;
		Update(world, 2);
		for (int i = 1; i <= 2; i++)
		{
			// Session S-i has i active users, so S-2 is the busier of the two.
			world.Engine.Cloud.Sessions.UpdateSessionInfo(new SessionInfo { SessionId = "S-" + i, Name = "S-" + i, ActiveUsers = i, AccessLevel = SessionAccessLevel.Anyone, SessionURLs = new List<string> { "lnl://127.0.0.1/" + i } });
		}
		Update(world, 3);
		// With room for one orb, only the busiest session, S-2, gets one.
		Assert.Equal("S-2", Assert.Single(orbs.Slot.GetComponentsInChildren<WorldOrb>()).WorldName);
	}

	[Fact]
	public async Task TouchAreaBounds_TheColliderFollowsTheMeshRenderersBoundsWithPadding()
	{
		World world = TestEngine.NewWorld();
		Slot slot = world.AddSlot("TouchArea");
		BoxMesh box = slot.AttachComponent<BoxMesh>();
		MeshRenderer renderer = slot.AttachComponent<MeshRenderer>();
		renderer.Mesh.Target = box;
		BoxCollider collider = slot.AttachComponent<BoxCollider>();
		BoundingBoxDriver driver = slot.AttachComponent<BoundingBoxDriver>();
		driver.BoundedSource.Target = renderer;
		// The driver writes the renderer's bounds into the collider's size and offset fields.
		driver.Size.Target = collider.Size;
		driver.Center.Target = collider.Offset;
		driver.Padding.Value = new float3(0.1f, 0.1f, 0.1f);
		box.Size.Value = new float3(1f, 2f, 3f);
		// Padding adds 0.1 on each side, so size (1, 2, 3) becomes (1.2, 2.2, 3.2). Bounds only
		// exist once the mesh is generated, so the test polls with real delays.
		for (int i = 0; i < 500 && !MathX.Approximately(collider.Size.Value, new float3(1.2f, 2.2f, 3.2f), 0.001f); i++)
		{
			world.Update();
			await Task.Delay(10);
		}
		// The message shows the actual size if the wait timed out.
		Assert.True(MathX.Approximately(collider.Size.Value, new float3(1.2f, 2.2f, 3.2f), 0.001f), collider.Size.Value.ToString());
		// The box is centred on its slot, so the offset stays zero.
		Assert.Equal(float3.Zero, collider.Offset.Value);
	}

	[Fact]
	public async Task MeshVisibilityJob_TheToolHidesAndShowsTheMeshItPointsAtAndFlashesIt()
	{
		World world = TestEngine.NewWorld();
		Slot target = world.AddSlot("Target");
		target.LocalPosition = new float3(0f, 0f, 2f);
		target.AttachComponent<BoxCollider>();
		MeshRenderer renderer = target.AttachComponent<MeshRenderer>();
		renderer.Mesh.Target = target.AttachComponent<BoxMesh>();
		MeshVisibilityToggleTool tool = world.AddSlot("Tool").AttachComponent<MeshVisibilityToggleTool>();
		// The tool needs the renderer's bounds, which exist only after the box mesh is built.
		for (int i = 0; i < 500 && !renderer.IsBoundingBoxAvailable; i++)
		{
			world.Update();
			await Task.Delay(10);
		}
		// The renderer's bounds are its mesh's, placed where its slot stands.
		Assert.Equal(new float3(0f, 0f, 2f), target.ComputeBoundingBox().Center);
		// A secondary press disables the renderer and creates a HighlightFlash slot under the root
		// that shows the same mesh.
		tool.OnSecondaryPress();
		Assert.False(renderer.Enabled);
		Slot flash = world.RootSlot.FindChild("HighlightFlash");
		Assert.Same(renderer.Mesh.Target, flash.GetComponentInChildren<MeshRenderer>().Mesh.Target);
		tool.SetShadowCastMode.Value = Renderite.Shared.ShadowCastMode.Off;
		// A primary press enables the renderer again and applies the tool's shadow cast mode to
		// it.
		tool.OnPrimaryPress();
		Assert.True(renderer.Enabled);
		Assert.Equal(Renderite.Shared.ShadowCastMode.Off, renderer.ShadowCastMode.Value);
	}
}

/// <summary>
/// Tests in this collection run one at a time, because they go through the static Userspace world.
/// </summary>
[Collection("Userspace")]
public class LegacySettingsTests
{
	private static void Update(Engine engine, int count)
	{
		for (int i = 0; i < count; i++)
		{
			// Drives the whole engine loop with fixed 60 Hz steps, not a single world.
			engine.RunUpdateLoop(1f / 60f);
		}
	}

	[Fact]
	public async Task ConversionJob_LegacyHostPermissionsBecomeHostAccessEntries()
	{
		string folder = Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		Engine engine = new Engine();
		// The headless device option starts the engine without a display. The userspace world it
		// creates is used below.
		await engine.Initialize(folder, LaunchOptions.GetLaunchOptions(new string[2] { "-device", "headless" }));
		World userspace = Userspace.UserspaceWorld;
		userspace.RunSynchronously(delegate
		{
			// Changes to the userspace world are made inside RunSynchronously so they run on that
			// world's update.
			userspace.AddSlot("Settings").AttachComponent<SettingManagersManager>();
		});
		// Six frames let the settings managers set up before legacy data is added.
		Update(engine, 6);
		LegacySettingsData data = null;
		userspace.RunSynchronously(delegate
		{
			data = userspace.AddSlot("Legacy").AttachComponent<LegacySettingsData>();
			// The legacy settings are reached through the "_settings" sync member as a nested
			// dictionary, Security then HostAccessPermission.
			SyncDictionary<string, SyncVar> root = (SyncDictionary<string, SyncVar>)data.GetSyncMember("_settings");
			SyncDictionary<string, SyncVar> hosts = root.Add("Security").EnsureElement<SyncDictionary<string, SyncVar>>().Add("HostAccessPermission").EnsureElement<SyncDictionary<string, SyncVar>>();
			// The keys are written in messy legacy forms: one with a leading space, scheme, port
			// and trailing slash, one in quotes. The conversion has to normalise both.
			hosts.Add(" https://example.com:8080/").SetValue(HostAccessPermission.Allowed);
			hosts.Add("\"blocked.org\"").SetValue(HostAccessPermission.Denied);
		});
		Update(engine, 1);
		Task conversion = LegacySettingsConversion.ConvertHostAccessSettings(data);
		// The conversion moves forward with engine updates, so frames are pumped before it is
		// awaited.
		Update(engine, 2);
		await conversion;
		HostAccessSettings access = Settings.GetActiveSetting<HostAccessSettings>();
		// The allowed entry keeps its port 8080 and applies to both websockets and HTTP.
		Assert.True(access.CanConnectToWebsocket("example.com", 8080));
		Assert.True(access.CanMakeHTTP_Requests("example.com", 8080));
		// The denied entry had no port and blocks port 443 for both kinds of connection.
		Assert.False(access.CanMakeHTTP_Requests("blocked.org", 443));
		Assert.False(access.CanConnectToWebsocket("blocked.org", 443));
		await engine.Shutdown();
	}
}
