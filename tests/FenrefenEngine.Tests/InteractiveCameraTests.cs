/*
 * Drives the interactive camera's control panel: a world made by TestEngine.NewWorld is focused
 * and given a user root whose head slot is the local user's head, a camera simulating that user,
 * and a control in the userspace world. Tests press buttons by sending a touch-begin event,
 * sometimes to buttons made by Handler that bind a panel's method by name. They then advance the
 * engine one 60 Hz frame and check camera position, field of view, anchors, user rows, status or
 * stored settings. Private sync members are reached by name through GetSyncMember and cast to
 * their SyncRef type.
 */
using System;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.UIX;
using Xunit;

namespace FenrefenEngine.Tests;

/// <summary>
/// The interactive camera's control panel: the user rows' group buttons, the positioning resets,
/// the anchors and the live status.
/// </summary>
public class InteractiveCameraTests
{
	/// <summary>
	/// A focused world whose local user (head at 0, 1.7, 0) simulates a camera, and the control in
	/// the userspace.
	/// </summary>
	private static (World, InteractiveCamera, InteractiveCameraControl) NewCamera(CameraPositioningMode mode)
	{
		World world = TestEngine.NewWorld();
		// The world is focused because the user rows and anchor lists follow the focused world, as
		// the tests below show.
		world.Engine.WorldManager.FocusWorld(world);
		Slot user = world.AddSlot("User");
		user.AttachComponent<UserRoot>().ActiveUser = world.LocalUser;
		world.LocalUser.Root.HeadSlot = user.AddSlot("Head");
		world.LocalUser.Root.HeadSlot.LocalPosition = new float3(0f, 1.7f, 0f);
		InteractiveCamera camera = world.AddSlot("Camera").AttachComponent<InteractiveCamera>();
		camera.SimulatingUser.Target = world.LocalUser;
		camera.PositioningMode.Value = mode;
		// A Camera component is attached as MainCamera so its FieldOfView can be read after the
		// control applies its settings.
		camera.MainCamera.Target = camera.Slot.AttachComponent<Camera>();
		InteractiveCameraControl control = Userspace.UserspaceWorld.AddSlot("Control").AttachComponent<InteractiveCameraControl>();
		Update(world);
		return (world, camera, control);
	}

	private static void Update(World world)
	{
		// The whole engine loop runs one step of 1/60 s (about 0.0167 s) rather than world.Update,
		// so the userspace control and any other started world are advanced as well.
		world.Engine.RunUpdateLoop(1f / 60f);
	}

	private static void Press(Button button)
	{
		// Only touch begins; hover is left unset.
		button.ProcessEvent(new Canvas.InteractionData { touch = EventState.Begin });
	}

	private static Button Handler(Component panel, string method)
	{
		Button button = panel.Slot.AddSlot(method).AttachComponent<Button>();
		// CreateDelegate binds the panel's instance method with the given name; it throws if the
		// panel has no method of that name matching ButtonEventHandler.
		button.Pressed.Target = (ButtonEventHandler)Delegate.CreateDelegate(typeof(ButtonEventHandler), panel, method);
		return button;
	}

	[Fact]
	public void UserItemJob_GroupButtonsSetTheUsersModeWhichDecidesTheGroupFraming()
	{
		var (world, camera, control) = NewCamera(CameraPositioningMode.Group);
		InteractiveCameraUserItem item = control.Slot.AddSlot("Row").AttachComponent<InteractiveCameraUserItem>();
		item.TargetUser = world.LocalUser;
		item.Control.Target = control;
		// Excluding the only user from the group leaves the group framing nothing to follow, so
		// the camera position must hold across two updates.
		Press(((SyncRef<Button>)item.GetSyncMember("_groupExclude")).Target);
		Assert.Equal(InteractiveCameraControl.GroupMode.Exclude, control.GetUserGroupMode(world.LocalUser));
		Update(world);
		float3 held = camera.Slot.GlobalPosition;
		Update(world);
		Assert.Equal(held, camera.Slot.GlobalPosition);

		Press(((SyncRef<Button>)item.GetSyncMember("_groupAuto")).Target);
		// Auto mode with the user as camera operator must still hold the camera, so the operator
		// is not framed in auto mode.
		Press(((SyncRef<Button>)item.GetSyncMember("_cameraOperator")).Target);
		Assert.True(control.IsCameraOperator(world.LocalUser));
		Update(world);
		Assert.Equal(held, camera.Slot.GlobalPosition);

		// Include forces the user into the group, so the camera moves to frame them.
		Press(((SyncRef<Button>)item.GetSyncMember("_groupInclude")).Target);
		Update(world);
		Assert.NotEqual(held, camera.Slot.GlobalPosition);
	}

	[Fact]
	public void PositioningJob_ResetsReturnTheFramingValues_TheCameraTakesThem()
	{
		var (world, camera, control) = NewCamera(CameraPositioningMode.ThirdPerson);
		InteractiveCameraControlPositioning panel = control.Slot.AddSlot("Positioning").AttachComponent<InteractiveCameraControlPositioning>();
		((SyncRef<InteractiveCameraControl>)panel.GetSyncMember("_control")).Target = control;
		control.FieldOfView.Value = 90f;
		control.Distance.Value = 4f;
		Update(world);
		// The control's field of view reaches the camera only through an update.
		Assert.Equal(90f, camera.MainCamera.Target.FieldOfView.Value);

		Press(Handler(panel, "OnResetFieldOfView"));
		Press(Handler(panel, "OnResetDistance"));
		// Distance returns to 1.5 at once on the press, while the field of view reset (60) shows
		// on the camera only after the update.
		Assert.Equal(1.5f, control.Distance.Value);
		Update(world);
		Assert.Equal(60f, camera.MainCamera.Target.FieldOfView.Value);
	}

	[Fact]
	public void AnchorJob_ActivatedAnchorHoldsTheCameraUntilItLeavesWorldMode()
	{
		var (world, camera, _) = NewCamera(CameraPositioningMode.ThirdPerson);
		InteractiveCameraAnchor first = world.AddSlot("First").AttachComponent<InteractiveCameraAnchor>();
		InteractiveCameraAnchor second = world.AddSlot("Second").AttachComponent<InteractiveCameraAnchor>();
		second.Slot.GlobalPosition = new float3(3f, 1f, 2f);
		// Both anchors register globally with the world, so two are found.
		Assert.Equal(2, world.GetGloballyRegisteredComponents<InteractiveCameraAnchor>().Count);

		first.Activate();
		// Activating the second anchor releases the first, so only one is InUse, and switches the
		// camera to World mode.
		second.Activate();
		Assert.False(first.InUse.Value);
		Assert.True(second.InUse.Value);
		Assert.Equal(CameraPositioningMode.World, camera.PositioningMode.Value);
		Update(world);
		Assert.Equal(new float3(3f, 1f, 2f), camera.Slot.GlobalPosition);

		camera.PositioningMode.Value = CameraPositioningMode.ThirdPerson;
		// Leaving World mode must clear ActiveAnchor and release the anchor within one update.
		Update(world);
		Assert.Null(camera.ActiveAnchor.Target);
		Assert.False(second.InUse.Value);
	}

	[Fact]
	public void LiveStatusJob_IsLiveWhileAControlDrivesACamera()
	{
		var (world, camera, control) = NewCamera(CameraPositioningMode.Manual);
		LocalUserLiveStatus status = world.AddSlot("Status").AttachComponent<LocalUserLiveStatus>();
		Update(world);
		// A Manual camera driven by a control makes the local user live after one update.
		Assert.True(status.IsLive.Value);

		camera.Slot.Destroy();
		Update(world);
		// Two updates run after the camera is destroyed before IsLive is expected to go false.
		Update(world);
		Assert.False(status.IsLive.Value);
		control.Destroy();
	}

	[Fact]
	public void UserRowsJob_OneRowPerUserOfTheFocusedWorld_RebuiltWhenFocusMoves()
	{
		var (world, _, control) = NewCamera(CameraPositioningMode.Manual);
		InteractiveCameraUserControl users = control.Slot.AddSlot("Users").AttachComponent<InteractiveCameraUserControl>();
		users.Control.Target = control;
		Update(world);
		// The focused world has only the local user, so exactly one row exists, tied to that user
		// and this control.
		InteractiveCameraUserItem row = Assert.Single(users.Slot.GetComponentsInChildren<InteractiveCameraUserItem>());
		Assert.Same(world.LocalUser, row.TargetUser);
		Assert.Same(control, row.Control.Target);

		World other = world.Engine.WorldManager.StartLocal();
		world.Engine.WorldManager.FocusWorld(other);
		Update(world);
		// After focus moves, the old row may remain in the hierarchy marked removed, so only rows
		// not removed are counted; the one left belongs to the new world's local user.
		row = Assert.Single(users.Slot.GetComponentsInChildren<InteractiveCameraUserItem>(r => !r.IsRemoved));
		Assert.Same(other.LocalUser, row.TargetUser);
	}

	[Fact]
	public void UserRowsJob_NoFocusedWorldLeavesNoRows_ThePanelsResumeWhenAWorldIsFocused()
	{
		var (world, _, control) = NewCamera(CameraPositioningMode.Manual);
		InteractiveCameraUserControl users = control.Slot.AddSlot("Users").AttachComponent<InteractiveCameraUserControl>();
		users.Control.Target = control;
		InteractiveCameraControlAnchors anchors = control.Slot.AddSlot("Anchors").AttachComponent<InteractiveCameraControlAnchors>();
		((SyncRef<InteractiveCameraControl>)anchors.GetSyncMember("_cameraControl")).Target = control;
		Update(world);

		// With no world focused, every user row is removed.
		world.Engine.WorldManager.FocusWorld(null);
		Update(world);
		Assert.Empty(users.Slot.GetComponentsInChildren<InteractiveCameraUserItem>(r => !r.IsRemoved));

		world.Engine.WorldManager.FocusWorld(world);
		world.AddSlot("Stage").AttachComponent<InteractiveCameraAnchor>();
		Update(world);
		Assert.Single(users.Slot.GetComponentsInChildren<InteractiveCameraUserItem>(r => !r.IsRemoved));
		// Refocusing rebuilds the rows, and the anchors panel lists the anchor added meanwhile as
		// its only button.
		Assert.Single(anchors.Slot.GetComponentsInChildren<Button>());
	}

	[Fact]
	public void AnchorsPanelJob_ListsTheFocusedWorldsAnchors_APressActivatesOne()
	{
		var (world, camera, control) = NewCamera(CameraPositioningMode.ThirdPerson);
		InteractiveCameraControlAnchors panel = control.Slot.AddSlot("Anchors").AttachComponent<InteractiveCameraControlAnchors>();
		((SyncRef<InteractiveCameraControl>)panel.GetSyncMember("_cameraControl")).Target = control;
		world.AddSlot("Door").AttachComponent<InteractiveCameraAnchor>();
		InteractiveCameraAnchor stage = world.AddSlot("Stage").AttachComponent<InteractiveCameraAnchor>();
		Update(world);
		var buttons = panel.Slot.GetComponentsInChildren<Button>();
		// Labels are numbered from 1 and listed in the order the anchors were added.
		Assert.Equal(new[] { "1: Door", "2: Stage" }, buttons.ConvertAll(b => b.LabelText));

		// Pressing the second button activates Stage on the camera.
		Press(buttons[1]);
		Update(world);
		Assert.Same(stage, camera.ActiveAnchor.Target);
		Assert.True(stage.InUse.Value);
	}

	[Fact]
	public void OBSJob_AddressKeptInTheLocalDatabase_AFailedConnectionOpensTheErrorPage()
	{
		var (world, _, control) = NewCamera(CameraPositioningMode.Manual);
		InteractiveCameraOBS obs = control.Slot.AddSlot("OBS").AttachComponent<InteractiveCameraOBS>();
		Update(world);
		TextField address = ((SyncRef<TextField>)obs.GetSyncMember("_connectAddress")).Target;
		address.Text.Content.Value = "ws://127.0.0.1:4456";
		// Writing the address into the field stores it in the local database under
		// "OBS.ConnectAddress"; .Result blocks until the read finishes.
		Assert.Equal("ws://127.0.0.1:4456", world.Engine.LocalDB.ReadVariableAsync("OBS.ConnectAddress").Result);
		InteractiveCameraOBS second = control.Slot.AddSlot("OBS 2").AttachComponent<InteractiveCameraOBS>();
		Update(world);
		// A second OBS panel fills its field from the stored address when it starts.
		Assert.Equal("ws://127.0.0.1:4456", ((SyncRef<TextField>)second.GetSyncMember("_connectAddress")).Target.Text.Content.Value);

		// The connect button is found through the relay whose handler method is OnConnect.
		Press(obs.Slot.GetComponentInChildren<ButtonRelay>(r => r.ButtonPressed.Target?.Method.Name == "OnConnect").Slot.GetComponent<Button>());
		bool errorShown = false;
		// The connection attempt completes outside the press, so the test polls up to 100 times
		// with 5 ms sleeps for a Text naming "DisconnectedPage".
		for (int i = 0; i < 100 && !errorShown; i++)
		{
			System.Threading.Thread.Sleep(5);
			Update(world);
			errorShown = obs.Slot.GetComponentInChildren<Text>(t => t.Content.Value?.Contains("DisconnectedPage") ?? false) != null;
		}
		Assert.True(errorShown);
		Assert.False(obs.IsConnected);
	}
}
