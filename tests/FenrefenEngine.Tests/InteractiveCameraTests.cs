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
	/// A focused world whose local user (head at 0, 1.7, 0) simulates a camera driven by a control.
	/// </summary>
	private static (World, InteractiveCamera, InteractiveCameraControl) NewCamera(CameraPositioningMode mode)
	{
		World world = TestEngine.NewWorld();
		world.Engine.WorldManager.FocusWorld(world);
		Slot user = world.AddSlot("User");
		user.AttachComponent<UserRoot>().ActiveUser = world.LocalUser;
		world.LocalUser.Root.HeadSlot = user.AddSlot("Head");
		world.LocalUser.Root.HeadSlot.LocalPosition = new float3(0f, 1.7f, 0f);
		InteractiveCamera camera = world.AddSlot("Camera").AttachComponent<InteractiveCamera>();
		camera.SimulatingUser.Target = world.LocalUser;
		camera.PositioningMode.Value = mode;
		camera.MainCamera.Target = camera.Slot.AttachComponent<Camera>();
		InteractiveCameraControl control = world.AddSlot("Control").AttachComponent<InteractiveCameraControl>();
		world.Update();
		return (world, camera, control);
	}

	private static void Press(Button button)
	{
		button.ProcessEvent(new Canvas.InteractionData { touch = EventState.Begin });
	}

	private static Button Handler(Component panel, string method)
	{
		Button button = panel.Slot.AddSlot(method).AttachComponent<Button>();
		button.Pressed.Target = (ButtonEventHandler)Delegate.CreateDelegate(typeof(ButtonEventHandler), panel, method);
		return button;
	}

	[Fact]
	public void UserItemJob_GroupButtonsSetTheUsersModeWhichDecidesTheGroupFraming()
	{
		var (world, camera, control) = NewCamera(CameraPositioningMode.Group);
		InteractiveCameraUserItem item = world.AddSlot("Row").AttachComponent<InteractiveCameraUserItem>();
		item.TargetUser = world.LocalUser;
		item.Control.Target = control;
		Press(((SyncRef<Button>)item.GetSyncMember("_groupExclude")).Target);
		Assert.Equal(InteractiveCameraControl.GroupMode.Exclude, control.GetUserGroupMode(world.LocalUser));
		world.Update();
		float3 held = camera.Slot.GlobalPosition;
		world.Update();
		Assert.Equal(held, camera.Slot.GlobalPosition);

		Press(((SyncRef<Button>)item.GetSyncMember("_groupAuto")).Target);
		Press(((SyncRef<Button>)item.GetSyncMember("_cameraOperator")).Target);
		Assert.True(control.IsCameraOperator(world.LocalUser));
		world.Update();
		Assert.Equal(held, camera.Slot.GlobalPosition);

		Press(((SyncRef<Button>)item.GetSyncMember("_groupInclude")).Target);
		world.Update();
		Assert.NotEqual(held, camera.Slot.GlobalPosition);
	}

	[Fact]
	public void PositioningJob_ResetsReturnTheFramingValues_TheCameraTakesThem()
	{
		var (world, camera, control) = NewCamera(CameraPositioningMode.ThirdPerson);
		InteractiveCameraControlPositioning panel = world.AddSlot("Positioning").AttachComponent<InteractiveCameraControlPositioning>();
		((SyncRef<InteractiveCameraControl>)panel.GetSyncMember("_control")).Target = control;
		control.FieldOfView.Value = 90f;
		control.Distance.Value = 4f;
		world.Update();
		Assert.Equal(90f, camera.MainCamera.Target.FieldOfView.Value);

		Press(Handler(panel, "OnResetFieldOfView"));
		Press(Handler(panel, "OnResetDistance"));
		Assert.Equal(1.5f, control.Distance.Value);
		world.Update();
		Assert.Equal(60f, camera.MainCamera.Target.FieldOfView.Value);
	}

	[Fact]
	public void AnchorJob_ActivatedAnchorHoldsTheCameraUntilItLeavesWorldMode()
	{
		var (world, camera, _) = NewCamera(CameraPositioningMode.ThirdPerson);
		InteractiveCameraAnchor first = world.AddSlot("First").AttachComponent<InteractiveCameraAnchor>();
		InteractiveCameraAnchor second = world.AddSlot("Second").AttachComponent<InteractiveCameraAnchor>();
		second.Slot.GlobalPosition = new float3(3f, 1f, 2f);
		Assert.Equal(2, world.GetGloballyRegisteredComponents<InteractiveCameraAnchor>().Count);

		first.Activate();
		second.Activate();
		Assert.False(first.InUse.Value);
		Assert.True(second.InUse.Value);
		Assert.Equal(CameraPositioningMode.World, camera.PositioningMode.Value);
		world.Update();
		Assert.Equal(new float3(3f, 1f, 2f), camera.Slot.GlobalPosition);

		camera.PositioningMode.Value = CameraPositioningMode.ThirdPerson;
		world.Update();
		Assert.Null(camera.ActiveAnchor.Target);
		Assert.False(second.InUse.Value);
	}

	[Fact]
	public void LiveStatusJob_IsLiveWhileAControlDrivesACamera()
	{
		var (world, camera, control) = NewCamera(CameraPositioningMode.Manual);
		LocalUserLiveStatus status = world.AddSlot("Status").AttachComponent<LocalUserLiveStatus>();
		world.Update();
		Assert.True(status.IsLive.Value);

		camera.Slot.Destroy();
		world.Update();
		world.Update();
		Assert.False(status.IsLive.Value);
		control.Destroy();
	}
}
