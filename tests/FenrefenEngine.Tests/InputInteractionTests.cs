/*
 * Exercises the engine's input and interaction layer through xunit facts. Desktop mouse and
 * keyboard frames, VR controller states and gamepad states are pushed into the engine's
 * InputInterface, and the world is then updated, so bindings, lasers, grabbers, locomotion and
 * haptics see them during that update. Most tests build a world from TestEngine, attach components
 * to fresh slots, run a set number of frames and then check slot transforms or component state.
 * The key tests put an idle frame before the key frame and read Pressed on the first held frame,
 * Held on later ones and Released on the first frame without the key. The two classes at the end
 * provide a touch source scripted by fields and a touchable that records each touch event as text.
 */
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.Undo;
using Renderite.Shared;
using Xunit;

namespace FenrefenEngine.Tests;

public class InputInteractionTests
{
	/// <summary>
	/// Worlds come from TestEngine; only the screen and teleport tests build an Engine of their own
	/// instead.
	/// </summary>
	private static World NewWorld()
	{
		return TestEngine.NewWorld();
	}

	private static void AssertNear(float3 expected, float3 actual)
	{
		// The 0.0001 tolerance absorbs float rounding from rotations and normalisation, and the
		// failure message shows both vectors.
		Assert.True(MathX.Distance(expected, actual) < 0.0001f, $"expected {expected}, got {actual}");
	}

	/// <summary>
	/// Feeds the renderer's desktop state for one frame, then updates the world (its input
	/// bindings evaluate in the world update).
	/// </summary>
	private static void Frame(World world, params Key[] keys)
	{
		// Only the mouse is marked active, and the held key set is rebuilt on each call, so a key
		// left out of keys counts as not held on this frame.
		FrameStartData data = new FrameStartData
		{
			mouse = new MouseState { isActive = true },
			keyboard = new KeyboardState { heldKeys = new HashSet<Key>(keys) }
		};
		// Inputs have to reach the InputInterface before world.Update, because the world's
		// bindings read them during that update; 0.016 is the frame delta passed along.
		world.Engine.InputInterface.UpdateInputs(data, 0.016f);
		world.Update();
	}

	/// <summary>
	/// One desktop frame with the mouse buttons held as given.
	/// </summary>
	private static void MouseFrame(World world, bool left, bool right)
	{
		// Button states are given per frame, so a press lasts exactly as many consecutive calls as
		// pass true.
		FrameStartData data = new FrameStartData
		{
			mouse = new MouseState { isActive = true, leftButtonState = left, rightButtonState = right },
			keyboard = new KeyboardState()
		};
		world.Engine.InputInterface.UpdateInputs(data, 0.016f);
		world.Update();
	}

	/// <summary>
	/// The local user's right hand, built as the avatar builder builds it, its laser along +Z.
	/// </summary>
	private static InteractionHandler AddRightHand(World world)
	{
		// The hand hangs under a slot whose UserRoot points at the local user, and the stream
		// driver is set up for the right side of that same user before the handler is tied to it.
		Slot user = world.AddSlot("User");
		user.AttachComponent<UserRoot>().ActiveUser = world.LocalUser;
		InteractionHandlerStreamDriver driver = user.AttachComponent<InteractionHandlerStreamDriver>();
		driver.Setup(Chirality.Right, world.LocalUser, 2u, 0u);
		// The handler is attached with runOnAttachBehavior off and set up by hand: Side is set
		// first, then InitializeTool ties it to the driver, with no item shelves and not disabled.
		InteractionHandler hand = user.AddSlot("Right Hand").AttachComponent<InteractionHandler>(runOnAttachBehavior: false);
		hand.Side.Value = Chirality.Right;
		hand.InitializeTool(driver, itemShelves: false, startDisabled: false);
		return hand;
	}

	[Fact]
	public void LaserGrab_RightMouseHoldsThePointedObjectAtTheLaserAsTheHandMoves()
	{
		World world = NewWorld();
		Slot box = world.AddSlot("Box");
		box.LocalPosition = new float3(0f, 0f, 2f);
		box.AttachComponent<BoxCollider>().Size.Value = float3.One * 0.2f;
		Grabbable grabbable = box.AttachComponent<Grabbable>();
		InteractionHandler hand = AddRightHand(world);
		// Three idle frames let the laser along +Z settle on the box 2 ahead before any button is
		// pressed.
		for (int i = 0; i < 3; i++)
		{
			MouseFrame(world, left: false, right: false);
		}
		Assert.Same(grabbable, hand.Laser.CurrentInteractionTarget);
		// Holding the right mouse button grabs whatever the laser currently targets.
		MouseFrame(world, left: false, right: true);
		Assert.True(grabbable.IsGrabbed);
		Assert.True(hand.IsLaserGrabbing);
		// The hand moves to (1, 0.5, 0) while the box stays 2 out along the laser, so after one
		// held frame the box should be at (1, 0.5, 2).
		hand.Slot.LocalPosition = new float3(1f, 0.5f, 0f);
		MouseFrame(world, left: false, right: true);
		Assert.True(MathX.Distance(new float3(1f, 0.5f, 2f), box.GlobalPosition) < 0.01f, box.GlobalPosition.ToString());
		// Releasing the right button puts the box back under the root slot, where it keeps the
		// world position it was carried to.
		MouseFrame(world, left: false, right: false);
		Assert.False(grabbable.IsGrabbed);
		Assert.False(hand.IsLaserGrabbing);
		Assert.Same(world.RootSlot, box.Parent);
		Assert.True(MathX.Distance(new float3(1f, 0.5f, 2f), box.GlobalPosition) < 0.01f, box.GlobalPosition.ToString());
	}

	[Fact]
	public void LaserPress_LeftMouseOnACanvasButtonPressesIt()
	{
		World world = NewWorld();
		Slot panel = world.AddSlot("Panel");
		panel.LocalPosition = new float3(0f, 0f, 1f);
		// A 100 by 100 canvas at 0.01 scale is one unit across, and it sits 1 ahead of the hand,
		// so the laser along +Z crosses the button.
		FenrefenEngine.UIX.UIBuilder ui = new FenrefenEngine.UIX.UIBuilder(panel, 100f, 100f, 0.01f);
		FenrefenEngine.UIX.Button button = ui.Button("Press");
		int pressed = 0;
		int released = 0;
		button.LocalPressed += (IButton b, ButtonEventData e) => pressed++;
		button.LocalReleased += (IButton b, ButtonEventData e) => released++;
		InteractionHandler hand = AddRightHand(world);
		// Frames repeat, with 2 ms sleeps and at most 200 tries, until the button's committed
		// layout rect has a height, so that the press below has a laid-out target.
		for (int i = 0; i < 200 && button.RectTransform.LocalCommitedRect.height <= 0f; i++)
		{
			MouseFrame(world, left: false, right: false);
			System.Threading.Thread.Sleep(2);
		}
		// One more idle frame lets the laser hover the laid-out button; nothing is pressed yet.
		MouseFrame(world, left: false, right: false);
		Assert.Equal(0, pressed);
		// After two frames with the left button held, exactly one press has been counted and the
		// button reports itself pressed.
		MouseFrame(world, left: true, right: false);
		MouseFrame(world, left: true, right: false);
		Assert.Equal(1, pressed);
		Assert.True(button.IsPressed.Value);
		// Two frames with the button up give exactly one release.
		MouseFrame(world, left: false, right: false);
		MouseFrame(world, left: false, right: false);
		Assert.Equal(1, released);
	}

	[Fact]
	public void KeyPress_MapsThroughBindingsToAction()
	{
		World world = NewWorld();
		// An idle frame comes first, so that M arrives as a change from nothing held.
		Frame(world);
		GlobalActions actions = new GlobalActions();
		world.Input.RegisterInputGroup(actions, world.RootSlot);
		// The first frame with M reports Pressed, the second reports Held without Pressed, and the
		// first frame without M reports Released.
		Frame(world, Key.M);
		Assert.True(actions.ToggleMute.Pressed);
		Frame(world, Key.M);
		Assert.True(actions.ToggleMute.Held);
		Assert.False(actions.ToggleMute.Pressed);
		Frame(world);
		Assert.True(actions.ToggleMute.Released);
	}

	[Fact]
	public void GatedBinding_NeedsItsModifier_AndLeftControlCountsAsControl()
	{
		World world = NewWorld();
		Frame(world);
		Undo.UndoInputs undo = new Undo.UndoInputs();
		world.Input.RegisterInputGroup(undo, world.RootSlot);
		// Z alone leaves Undo not even held, because the binding is gated by its Control modifier;
		// LeftControl together with Z satisfies that modifier.
		Frame(world, Key.Z);
		Assert.False(undo.Undo.Held);
		Frame(world, Key.LeftControl, Key.Z);
		Assert.True(undo.Undo.Pressed);
	}

	[Fact]
	public void Grabber_GrabsAndMovesObject_ReleaseRestoresParent()
	{
		World world = NewWorld();
		Slot parent = world.AddSlot("Parent");
		Slot item = parent.AddSlot("Item");
		item.LocalPosition = new float3(0f, 1f, 2f);
		Grabbable grabbable = item.AttachComponent<Grabbable>();
		Slot hand = world.AddSlot("Hand");
		hand.LocalPosition = new float3(0f, 1f, 1f);
		Grabber grabber = hand.AttachComponent<Grabber>();
		world.Update();

		// Grab keeps the item at its global (0, 1, 2) and makes it follow the hand: moving the
		// hand 3 along x carries it to (3, 1, 2) with no world update in between.
		Assert.True(grabber.Grab(grabbable));
		Assert.True(grabbable.IsGrabbed);
		Assert.Equal(grabber, grabbable.Grabber);
		Assert.Equal(new float3(0f, 1f, 2f), item.GlobalPosition);

		hand.LocalPosition = new float3(3f, 1f, 1f);
		Assert.Equal(new float3(3f, 1f, 2f), item.GlobalPosition);
		// An item that is already grabbed refuses another grab by the same grabber.
		Assert.False(grabbable.CanGrab(grabber));

		// Release puts the item back under its first parent rather than the root, and it keeps the
		// position it was carried to.
		grabber.Release();
		Assert.False(grabbable.IsGrabbed);
		Assert.Equal(parent, item.Parent);
		Assert.Equal(new float3(3f, 1f, 2f), item.GlobalPosition);
	}

	[Fact]
	public void ReceiverSurface_WithEveryAxisDirection_PlacesAndReceivesADroppedObjectOnce()
	{
		World world = NewWorld();
		GrabbableReceiverSurface surface = world.AddSlot("Surface").AttachComponent<GrabbableReceiverSurface>();
		// Every axis direction is set up, tweening is turned off so placement happens at once, and
		// the offset is set to 0.01.
		surface.SetupAllAxisDirections();
		surface.TweenTime.Value = 0f;
		surface.Offset.Value = 0.01f;
		surface.Slot.AddSlot("Floor").AttachComponent<BoxCollider>().Size.Value = new float3(1f, 0.1f, 1f);
		Slot wall = surface.Slot.AddSlot("Wall");
		// The wall's near face is at z 0.45 (0.5 minus half of 0.1); with the 0.01 offset the item
		// should stop at z 0.44 and keep its y of 0.3.
		wall.LocalPosition = new float3(0f, 0.5f, 0.5f);
		wall.AttachComponent<BoxCollider>().Size.Value = new float3(1f, 1f, 0.1f);
		Slot item = world.AddSlot("Item");
		item.LocalPosition = new float3(0f, 0.3f, 0f);
		Grabbable grabbable = item.AttachComponent<Grabbable>();
		world.Update();
		int received = 0;
		surface.OnLocalReceived += (IGrabbable g, Grabber b) => received++;
		// Receive is called with no grabber, and the handler counts each time OnLocalReceived is
		// raised.
		surface.Receive(grabbable, null);
		// Forward, the first direction, puts it against the wall; Down would then move it again.
		Assert.Equal(1, received);
		AssertNear(new float3(0f, 0.3f, 0.44f), item.GlobalPosition);
	}

	[Fact]
	public void TouchSource_PressesTouchable_ExistingTouchNeedsRelease()
	{
		World world = NewWorld();
		TestTouchable button = world.AddSlot("Button").AttachComponent<TestTouchable>();
		TestTouchable other = world.AddSlot("Other").AttachComponent<TestTouchable>();
		TestTouchSource source = world.AddSlot("Finger").AttachComponent<TestTouchSource>();

		// With no touch, the first update only begins a hover; touching then begins, stays and
		// ends a touch while the hover stays.
		source.Target = button;
		source.UpdateTouch();
		source.Touching = true;
		source.UpdateTouch();
		source.UpdateTouch();
		source.Touching = false;
		source.UpdateTouch();
		Assert.Equal(new[] { "hover Begin", "hover Stay touch Begin", "hover Stay touch Stay", "hover Stay touch End" }, button.Events);

		// Held while moving onto another touchable: it only hovers until the touch is released.
		source.Touching = true;
		source.UpdateTouch();
		// Switching targets while still touching ends both hover and touch on the old target, and
		// the new one only gets a hover because TestTouchable does not accept an existing touch.
		source.Target = other;
		source.UpdateTouch();
		Assert.Equal("hover End touch End", button.Events[^1]);
		Assert.Equal("hover Begin", other.Events[^1]);
		// Lifting and then touching again starts a fresh touch, which the new target accepts.
		source.Touching = false;
		source.UpdateTouch();
		source.Touching = true;
		source.UpdateTouch();
		Assert.Equal("hover Stay touch Begin", other.Events[^1]);
	}

	[Fact]
	public void Undo_EditUndoneAndRedone_RepeatedEditsMerge_BatchIsOneStep()
	{
		World world = NewWorld();
		Slot slot = world.AddSlot("Target");
		// Two sets of the same field in a row merge into one step, so a single Undo goes from 2
		// all the way back to zero rather than to 1.
		slot.Position_Field.UndoableSet(new float3(1f, 0f, 0f));
		slot.Position_Field.UndoableSet(new float3(2f, 0f, 0f));
		world.Undo();
		Assert.Equal(float3.Zero, slot.LocalPosition);
		world.Redo();
		Assert.Equal(new float3(2f, 0f, 0f), slot.LocalPosition);

		// Inside the batch, forceNew starts a new position step instead of merging with the
		// earlier edit, and the position and scale steps undo together as one.
		world.BeginUndoBatch("Move and scale");
		slot.Position_Field.UndoableSet(new float3(5f, 0f, 0f), forceNew: true);
		slot.Scale_Field.UndoableSet(new float3(3f, 3f, 3f));
		world.EndUndoBatch();
		world.Undo();
		Assert.Equal(new float3(2f, 0f, 0f), slot.LocalPosition);
		Assert.Equal(float3.One, slot.LocalScale);

		// A new edit after an undo drops the undone steps: redo has nothing left to apply.
		slot.Rotation_Field.UndoableSet(floatQ.AxisAngle(float3.Up, 90f));
		world.Redo();
		Assert.Equal(float3.One, slot.LocalScale);
	}

	[Fact]
	public void UndoKeys_ControlZUndoesTheStep_ControlYRedoesIt()
	{
		World world = NewWorld();
		Slot slot = world.AddSlot("Target");
		slot.Position_Field.UndoableSet(new float3(1f, 0f, 0f));
		// An idle frame, then Control with Z undoes the step; another idle frame lets Control with
		// Y read as a new press, which redoes it.
		Frame(world);
		Frame(world, Key.Control, Key.Z);
		Assert.Equal(float3.Zero, slot.LocalPosition);
		Frame(world);
		Frame(world, Key.Control, Key.Y);
		Assert.Equal(new float3(1f, 0f, 0f), slot.LocalPosition);
	}

	[Fact]
	public void BrushStroke_SpawnsAnUndoableGroupWithAPointPerStep()
	{
		World world = NewWorld();
		ConvexHullBrushTool brush = world.AddSlot("Brush").AttachComponent<ConvexHullBrushTool>();
		// The press at the origin and the hold at 0.1 each add a stroke point, while the hold at
		// 0.11 is within the minimum distance and adds none.
		brush.OnPrimaryPress();
		brush.Slot.LocalPosition = new float3(0.1f, 0f, 0f);
		brush.OnPrimaryHold();
		// Below the minimum point distance the stroke gets no new point.
		brush.Slot.LocalPosition = new float3(0.11f, 0f, 0f);
		brush.OnPrimaryHold();
		brush.OnPrimaryRelease();
		Slot group = world.RootSlot.FindChild((Slot s) => s.Name == "Convex Hull");
		Assert.NotNull(group);
		// Each stroke point spreads six hull points (see the next test), so two stroke points give
		// 12.
		Assert.Equal(12, group.GetComponent<ConvexHullMesh>().Points.Count);
		// The whole stroke is one undo step: undoing it removes the group's slot.
		world.Undo();
		Assert.True(group.IsRemoved);
	}

	[Fact]
	public void ConvexHullBrush_EachPointSpreadsSixHullPointsAroundTheTip()
	{
		World world = NewWorld();
		ConvexHullBrushTool brush = world.AddSlot("Brush").AttachComponent<ConvexHullBrushTool>();
		// Pressing and releasing without moving leaves a single stroke point at the tip.
		brush.OnPrimaryPress();
		brush.OnPrimaryRelease();
		ConvexHullMesh hull = world.RootSlot.FindChild((Slot s) => s.Name == "Convex Hull").GetComponent<ConvexHullMesh>();
		// The hull's slot sits at the tip: each point lies PointSpread (0.02) from it, in pairs
		// on opposite sides.
		float3 sum = float3.Zero;
		for (int i = 0; i < 6; i++)
		{
			Assert.Equal(0.02f, hull.Points[i].Magnitude, 4);
			sum += hull.Points[i];
		}
		// The opposite pairs cancel, so the six offsets add up to zero.
		AssertNear(float3.Zero, sum);
	}

	[Fact]
	public void SlotGizmo_ArrowDragMovesTheSlotAlongItsAxis()
	{
		World world = NewWorld();
		Slot target = world.AddSlot("Target");
		// GetGizmo creates the gizmo, and TryGetGizmo then returns that same instance.
		SlotGizmo gizmo = (SlotGizmo)target.GetGizmo();
		Assert.Same(gizmo, target.TryGetGizmo());
		world.Update();
		AxisTranslationGizmo x = gizmo.Slot.FindChild("X").GetComponent<AxisTranslationGizmo>();
		// The drag starts at (0.05, 0, 0) and the update ray starts at (0.3, 0.2, -1): only the x
		// difference, 0.3 - 0.05 = 0.25, is applied, and the 0.2 in y is dropped.
		x.BeginInteraction(target, new float3(0.05f, 0f, 0f), float3.Forward);
		// A ray passing 0.3 along x: only the part along the arrow's axis moves the slot.
		x.UpdateInteraction(new float3(0.3f, 0.2f, -1f), float3.Forward);
		x.EndInteraction();
		Assert.Equal(0.25f, target.LocalPosition.x, 3);
		Assert.Equal(0f, target.LocalPosition.y, 3);
	}

	[Fact]
	public void LocomotionPermissions_ClampScaleAndBlockListedModules()
	{
		World world = NewWorld();
		LocomotionPermissions permissions = world.AddSlot("Permissions").AttachComponent<LocomotionPermissions>();
		// ClampScale keeps scale within 0.5 to 2, so 10 becomes 2 and 0.1 becomes 0.5.
		permissions.MinScale.Value = 0.5f;
		permissions.MaxScale.Value = 2f;
		Assert.Equal(2f, permissions.ClampScale(10f, world.LocalUser));
		Assert.Equal(0.5f, permissions.ClampScale(0.1f, world.LocalUser));
		NoclipLocomotion noclip = world.AddSlot("Noclip").AttachComponent<NoclipLocomotion>();
		Assert.True(permissions.CanUseLocomotion(noclip, world.LocalUser));
		// A null module is allowed, and the noclip type is refused only after it is added to
		// LocomotionModules.
		Assert.True(permissions.CanUseLocomotion(null, world.LocalUser));
		permissions.LocomotionModules.Add(typeof(NoclipLocomotion));
		Assert.False(permissions.CanUseLocomotion(noclip, world.LocalUser));
	}

	[Fact]
	public void NoclipLocomotion_HeldWFliesTheUserAlongTheHead()
	{
		World world = NewWorld();
		Slot user = world.AddSlot("User");
		user.AttachComponent<UserRoot>().ActiveUser = world.LocalUser;
		Slot head = user.AddSlot("Head");
		head.LocalPosition = new float3(0f, 1.7f, 0f);
		// The head is turned 90 degrees about up, so flying along it is checked against
		// head.Forward rather than against +Z.
		head.LocalRotation = floatQ.AxisAngle(float3.Up, 90f);
		world.LocalUser.Root.HeadSlot = head;
		LocomotionController controller = user.AddSlot("Locomotion").AttachComponent<LocomotionController>();
		NoclipLocomotion noclip = controller.LocomotionModulesRoot.AddSlot("Noclip").AttachComponent<NoclipLocomotion>();
		noclip.MaxSpeed.Value = 1f;
		controller.LocomotionModules.Add(noclip);
		controller.ActiveModuleIndex.Value = 0;
		// Two idle frames show that the user does not move without input.
		Frame(world);
		Frame(world);
		Assert.Equal(float3.Zero, user.GlobalPosition);
		// The test only requires that ten frames of W move the user a positive distance no greater
		// than 1, in the head's forward direction.
		for (int i = 0; i < 10; i++)
		{
			Frame(world, Key.W);
		}
		float3 moved = user.GlobalPosition;
		Assert.True(MathX.Distance(moved.Normalized, head.Forward) < 0.001f, moved.ToString());
		Assert.True(moved.Magnitude > 0f && moved.Magnitude <= 1f, moved.ToString());
	}

	[Fact]
	public void VirtualKeyboard_KeyTypesIntoTheFocusedField_ShiftForOneKey_OnlyFromTheUsersOwnSource()
	{
		World world = NewWorld();
		FenrefenEngine.UIX.UIBuilder ui = new FenrefenEngine.UIX.UIBuilder(world.AddSlot("UI"), 200f, 100f, 1f);
		FenrefenEngine.UIX.TextField field = ui.TextField("ab");
		// The field's editor is focused, and one frame lets editing begin before any key is
		// tapped.
		FocusManagerExtensions.Focus(field.Editor.Target);
		Frame(world);
		Assert.True(field.Editor.Target.IsEditing);
		VirtualKeyboard keyboard = world.AddSlot("Keyboard").AttachComponent<VirtualKeyboard>();
		VirtualKey key = keyboard.Slot.AddSlot("Q").AttachComponent<VirtualKey>();
		key.AppendString.Value = "q";
		key.ShiftAppendString.Value = "Q";
		TestTouchSource finger = world.AddSlot("Finger").AttachComponent<TestTouchSource>();
		ButtonEventData press = new ButtonEventData(finger, float3.Zero, float2.Zero, float2.Zero);
		// Tap presses and releases the key as the finger, then runs one frame so the typed text
		// reaches the field.
		void Tap()
		{
			key.Pressed(null, press);
			key.Released(null, press);
			Frame(world);
		}
		// A source the world could move, not the user's own, types nothing.
		Tap();
		Assert.Equal("ab", field.TargetString);
		// Once the source is marked safe, shift types the shift string once and then switches
		// itself off, so the next tap types the plain string.
		finger.SafeTouchSource = true;
		keyboard.ShiftActive.Value = true;
		Tap();
		Assert.Equal("abQ", field.TargetString);
		Assert.False(keyboard.ShiftActive.Value);
		Tap();
		Assert.Equal("abQq", field.TargetString);
	}

	[Fact]
	public void VirtualKey_DataSavedBeforeItsVersion_LoadsWithItsButtonNotClearingFocus_CurrentDataKeepsItsValue()
	{
		World world = NewWorld();
		Slot slot = world.AddSlot("Q");
		FenrefenEngine.UIX.Button button = slot.AttachComponent<FenrefenEngine.UIX.Button>();
		slot.AttachComponent<VirtualKey>();
		// A non-default value is set before saving, so the loads below show whether it survives.
		button.ClearFocusOnPress.Value = true;
		SavedGraph saved = slot.SaveObject(DependencyHandling.CollectAll);
		Slot current = world.AddSlot("Current");
		// Loading the save unchanged keeps ClearFocusOnPress true.
		current.LoadObject(saved.Root);
		Assert.True(current.GetComponent<FenrefenEngine.UIX.Button>().ClearFocusOnPress.Value);
		// Data from before the key's version 1 has no entry in the version table.
		Assert.True(saved.Root.TryGetDictionary("TypeVersions").Remove(world.Types.EncodeType(typeof(VirtualKey))));
		Slot legacy = world.AddSlot("Legacy");
		// Without its version entry the key loads as older data, and ClearFocusOnPress comes back
		// false.
		legacy.LoadObject(saved.Root);
		Assert.False(legacy.GetComponent<FenrefenEngine.UIX.Button>().ClearFocusOnPress.Value);
	}

	[Fact]
	public void HapticPointSampler_InsideAVibratingVolume_ThePointYieldsItsVibration()
	{
		World world = NewWorld();
		InputInterface input = world.Engine.InputInterface;
		// A controller's point, as the VR manager registers it.
		HapticPoint point = new HapticPoint(input, 0.05f, new ControllerHapticPosition(Chirality.Right));
		input.RegisterHapticPoint(point);
		Slot volume = world.AddSlot("Volume");
		volume.AttachComponent<BoxCollider>().Size.Value = float3.One * 0.5f;
		HapticVolume haptic = volume.AttachComponent<HapticVolume>();
		haptic.Sensation.Value = SensationClass.Vibration;
		haptic.Intensity.Value = 0.6f;
		HapticPointSampler sampler = world.AddSlot("Sampler").AttachComponent<HapticPointSampler>();
		sampler.Radius.Value = 0.05f;
		// The sampler targets the last registered point, which is the one just added.
		sampler.HapticPointIndex.Value = input.HapticPointCount - 1;
		// At x 3 the sampler is well outside the 0.5 box centred on the origin.
		sampler.Slot.LocalPosition = new float3(3f, 0f, 0f);
		// Run sleeps and updates five times and then has the point gather its sources; vibration
		// is only read after SampleSources.
		void Run()
		{
			for (int i = 0; i < 5; i++)
			{
				System.Threading.Thread.Sleep(20);
				world.Update();
			}
			point.SampleSources(0f);
		}
		Run();
		Assert.Equal(0f, point.Vibration);
		// At x 0.1 the sampler is inside the box, so the point yields the volume's 0.6 vibration
		// and no force.
		sampler.Slot.LocalPosition = new float3(0.1f, 0f, 0f);
		Run();
		Assert.Equal(0.6f, point.Vibration, 4);
		Assert.Equal(0f, point.Force);
		// Sampling no point any more, the sampler leaves the old one no source.
		sampler.HapticPointIndex.Value = -1;
		Run();
		Assert.Equal(0f, point.Vibration);
		// Pointing back at the point restores the source, and moving back out clears it again.
		sampler.HapticPointIndex.Value = input.HapticPointCount - 1;
		Run();
		Assert.Equal(0.6f, point.Vibration, 4);
		sampler.Slot.LocalPosition = new float3(3f, 0f, 0f);
		Run();
		Assert.Equal(0f, point.Vibration);
	}

	[Fact]
	public void BuiltDevices_MapANewControllerHapticPointToASamplerOnThatSide()
	{
		World world = NewWorld();
		Slot user = world.AddSlot("User");
		UserRoot root = user.AttachComponent<UserRoot>();
		root.ActiveUser = world.LocalUser;
		CommonAvatarBuilder builder = world.AddSlot("Builder").AttachComponent<CommonAvatarBuilder>();
		// BuildDevices creates the controller slots under the user; its out values are not used.
		builder.BuildDevices(world.LocalUser, root, user, out Slot _, out List<InteractionHandler> _);
		world.Update();
		// A right-side controller point is registered only after the devices exist, and three
		// updates follow before the mapper's result is checked.
		world.Engine.InputInterface.RegisterHapticPoint(new HapticPoint(world.Engine.InputInterface, 0.05f, new ControllerHapticPosition(Chirality.Right)));
		for (int i = 0; i < 3; i++)
		{
			world.Update();
		}
		// The right controller's mapper places a sampler of the point under that controller.
		ControllerHapticPointMapper right = user.FindChild("RightController").GetComponent<ControllerHapticPointMapper>();
		HapticPointSampler sampler = right.Slot.FindChild("HapticPointSampler")?.GetComponent<HapticPointSampler>();
		Assert.NotNull(sampler);
		// The left controller gets no sampler, and the right one's sampler takes the point's 0.05
		// radius.
		Assert.Null(user.FindChild("LeftController").FindChild("HapticPointSampler"));
		Assert.Equal(0.05f, sampler.Radius.Value);
	}

	[Fact]
	public void ScreenController_F5SwitchesFirstAndThirdPerson_F6TheFreeformCameraAndBack()
	{
		// An engine in front of a screen (the tests' engine is headless, with no screen).
		string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "FenrefenEngineTests", System.Guid.NewGuid().ToString("N"));
		// Each run gets its own temporary folder, which is passed to Initialize.
		System.IO.Directory.CreateDirectory(folder);
		Engine engine = new Engine();
		// Initialize runs on a thread-pool task that is waited on; with the screen device option,
		// ScreenActive is true.
		System.Threading.Tasks.Task.Run(() => engine.Initialize(folder, LaunchOptions.GetLaunchOptions(new string[2] { "-device", "screen" }))).Wait();
		World world = engine.WorldManager.StartLocal();
		Assert.True(engine.InputInterface.ScreenActive);
		Slot user = world.AddSlot("User");
		user.AttachComponent<UserRoot>().ActiveUser = world.LocalUser;
		ScreenController screen = user.AttachComponent<ScreenController>();
		// The first frame starts in first person.
		Frame(world);
		Assert.Same(screen.FirstPerson.Target, screen.CurrentTargetting);
		// F5 switches to third person, and holding F5 for a second frame changes nothing, so
		// switching happens on the press only.
		Frame(world, Key.F5);
		Assert.Same(screen.ThirdPerson.Target, screen.CurrentTargetting);
		Frame(world, Key.F5);
		Assert.Same(screen.ThirdPerson.Target, screen.CurrentTargetting);
		// After a release, F6 enters the freeform camera; after another release, F6 returns to
		// third person, the view that was active before.
		Frame(world);
		Frame(world, Key.F6);
		Assert.Same(screen.Freeform.Target, screen.CurrentTargetting);
		Frame(world);
		Frame(world, Key.F6);
		Assert.Same(screen.ThirdPerson.Target, screen.CurrentTargetting);
	}

	[Fact]
	public void TeleportLocomotion_StickForwardAndBackPutsTheFeetWhereTheViewPoints()
	{
		string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "FenrefenEngineTests", System.Guid.NewGuid().ToString("N"));
		System.IO.Directory.CreateDirectory(folder);
		Engine engine = new Engine();
		// The engine starts with the SteamVR device option so that the VR controller states fed
		// below are used.
		System.Threading.Tasks.Task.Run(() => engine.Initialize(folder, LaunchOptions.GetLaunchOptions(new string[2] { "-device", "SteamVR" }))).Wait();
		World world = engine.WorldManager.StartLocal();
		Slot floor = world.AddSlot("Floor");
		// The floor's top face is at y 0: its centre is at -0.5 and it is 1 tall.
		floor.LocalPosition = new float3(0f, -0.5f, 0f);
		floor.AttachComponent<BoxCollider>().Size.Value = new float3(20f, 1f, 20f);
		Slot user = world.AddSlot("User");
		user.AttachComponent<UserRoot>().ActiveUser = world.LocalUser;
		Slot head = user.AddSlot("Head");
		head.LocalPosition = new float3(0f, 2f, 0f);
		head.LocalRotation = floatQ.AxisAngle(float3.Right, 45f);
		world.LocalUser.Root.HeadSlot = head;
		LocomotionController controller = user.AddSlot("Locomotion").AttachComponent<LocomotionController>();
		TeleportLocomotion teleport = controller.LocomotionModulesRoot.AddSlot("Teleport").AttachComponent<TeleportLocomotion>();
		controller.LocomotionModules.Add(teleport);
		controller.ActiveModuleIndex.Value = 0;
		void Frame(float stick)
		{
			// Each frame feeds one tracked right controller whose stick y is set to the given
			// value.
			IndexControllerState right = new IndexControllerState { deviceID = "Right", side = Chirality.Right, bodyNode = BodyNode.RightController, isTracking = true, rotation = floatQ.Identity, joystickRaw = new float2(0f, stick) };
			engine.InputInterface.UpdateInputs(new FrameStartData { vr = new VR_InputsState { controllers = new List<VR_ControllerState> { right } } }, 0.016f);
			world.Update();
		}
		Frame(0f);
		Frame(0f);
		// Pushing the stick forward does not move the user yet; the move comes only after the
		// stick returns to rest.
		Frame(1f);
		Frame(1f);
		Assert.Equal(float3.Zero, user.GlobalPosition);
		Frame(0f);
		Frame(0f);
		// The view looks 45 degrees down from 2 up: it meets the floor 2 ahead.
		Assert.True(MathX.Distance(new float3(0f, 0f, 2f), world.LocalUser.Root.FeetPosition) < 0.01f, world.LocalUser.Root.FeetPosition.ToString());
	}

	[Fact]
	public void Gamepad_DPadMakesTheAxis_UnfocusedWindowReleasesIt()
	{
		World world = NewWorld();
		InputInterface input = world.Engine.InputInterface;
		List<GamepadState> pads = new List<GamepadState> { new GamepadState { displayName = "Pad", dPadUp = true, dPadLeft = true } };
		// With D-pad up and left held, up reads as Held and the DPad vector is (-1, 1).
		input.UpdateInputs(new FrameStartData { gamepads = pads }, 0.016f);
		StandardGamepad pad = input.GetDevice<StandardGamepad>();
		Assert.True(pad.DPadUp.Held);
		Assert.Equal(new float2(-1f, 1f), pad.DPad.Value);

		// With the window unfocused, the same held pad reads as released and the vector as zero.
		input.UpdateInputs(new FrameStartData { gamepads = pads, window = new WindowState { isWindowFocused = false } }, 0.016f);
		Assert.False(pad.DPadUp.Held);
		Assert.Equal(float2.Zero, pad.DPad.Value);
	}

	[Fact]
	public void Slider_FollowsTheGrabberWithinItsRange()
	{
		World world = NewWorld();
		Slot item = world.AddSlot("Slider");
		Slider slider = item.AttachComponent<Slider>();
		// A range of (1, 0, 0) keeps the slider on x, and the test shows it stopping at 1.
		slider.Range.Value = new float3(1f, 0f, 0f);
		Slot hand = world.AddSlot("Hand");
		hand.LocalPosition = new float3(0f, 0f, -1f);
		Grabber grabber = hand.AttachComponent<Grabber>();
		world.Update();

		Assert.True(grabber.Grab(slider));
		// The hand at (0.5, 2, -1) moves the slider only along its range: the 2 in y is dropped,
		// giving (0.5, 0, 0), and with the hand at x 3 it stops at 1.
		hand.LocalPosition = new float3(0.5f, 2f, -1f);
		world.Update();
		Assert.Equal(new float3(0.5f, 0f, 0f), item.LocalPosition);
		hand.LocalPosition = new float3(3f, 0f, -1f);
		world.Update();
		Assert.Equal(new float3(1f, 0f, 0f), item.LocalPosition);
	}

	[Fact]
	public void AnalogToDigital_HasHysteresis()
	{
		ConstantInput<float> value = new ConstantInput<float>(0f);
		// It switches on at 0.8 and off at 0.4. Traced: 0.7 is below 0.8, so false; 0.85 turns it
		// on; 0.5 is still above 0.4, so it stays on; 0.3 turns it off.
		AnalogToDigital node = InputNode.ToDigital(value, 0.8f, 0.4f);
		InputEvaluationContext context = default(InputEvaluationContext);
		bool?[] results = new bool?[4];
		float[] inputs = { 0.7f, 0.85f, 0.5f, 0.3f };
		for (int i = 0; i < inputs.Length; i++)
		{
			value.Value = inputs[i];
			results[i] = node.Evaluate(in context);
		}
		Assert.Equal(new bool?[] { false, true, true, false }, results);
	}

	[Fact]
	public void GateAndAny_CombineButtons()
	{
		ConstantInput<bool> a = new ConstantInput<bool>(true);
		ConstantInput<bool> b = new ConstantInput<bool>(false);
		InputEvaluationContext context = default(InputEvaluationContext);
		// Any is true when one input is true, and All is false.
		Assert.True(InputNode.Any(a, b).Evaluate(in context));
		Assert.False(InputNode.All(a, b).Evaluate(in context));
		// A closed gate yields null, or 0 for float when returnResult is set; an open gate passes
		// the 2 through.
		Assert.Null(InputNode.Gate(new ConstantInput<float>(2f), b).Evaluate(in context));
		Assert.Equal(0f, InputNode.Gate(new ConstantInput<float>(2f), b, returnResult: true).Evaluate(in context));
		Assert.Equal(2f, InputNode.Gate(new ConstantInput<float>(2f), a).Evaluate(in context));
		// Locked on press, the gate stays open while any of its inputs is still held.
		GateInput<float> locked = InputNode.Gate(new ConstantInput<float>(1f), lockOnPress: true, returnResult: false, a, b);
		Assert.Null(locked.Evaluate(in context));
		b.Value = true;
		Assert.Equal(1f, locked.Evaluate(in context));
		b.Value = false;
		Assert.Equal(1f, locked.Evaluate(in context));
		a.Value = false;
		Assert.Null(locked.Evaluate(in context));
	}

	[Fact]
	public void NewTool_GetsGripPosesHoldingItAlongItsTip()
	{
		World world = NewWorld();
		Slot toolSlot = world.AddSlot("Tool");
		toolSlot.AttachComponent<BoxCollider>().Size.Value = new float3(0.05f, 0.05f, 0.4f);
		// After ten updates the tool has Left and Right Grip Pose children to check.
		toolSlot.AttachComponent<RawDataTool>();
		for (int i = 0; i < 10; i++)
		{
			world.Update();
		}
		GripPoseReference left = toolSlot.FindChild("Left Grip Pose").GetComponent<GripPoseReference>();
		Slot pose = left.Slot;
		// The fingers point along the tool's forward and start on its axis.
		AssertNear(float3.Forward, pose.LocalRotation * left.LocalForwardDirection);
		// The finger start is placed in tool space as the pose position plus the pose rotation
		// applied to the local start; x and y near zero put it on the tool's long z axis.
		float3 fingers = pose.LocalPosition + pose.LocalRotation * left.LocalFingerStartPosition;
		Assert.True(MathX.Abs(fingers.x) < 0.0001f && MathX.Abs(fingers.y) < 0.0001f, fingers.ToString());
		Assert.NotNull(toolSlot.FindChild("Right Grip Pose"));
	}
}

/// <summary>
/// Records each touch callback as text, either the hover state alone or the hover and touch states;
/// it refuses existing touches, so a touch that began elsewhere does not carry over to it.
/// </summary>
public class TestTouchable : Component, ITouchable
{
	public readonly List<string> Events = new List<string>();

	public bool AcceptsExistingTouch => false;

	public bool CanTouchOutOfSight => true;

	public bool CanTouchInteract(TouchSource source) => true;

	public void OnTouch(in TouchEventInfo eventInfo)
	{
		Events.Add(eventInfo.touch == EventState.None ? $"hover {eventInfo.hover}" : $"hover {eventInfo.hover} touch {eventInfo.touch}");
	}
}

/// <summary>
/// A touch source driven by fields: the test sets Target and Touching, and GetTouchable reports
/// them with the slot's position and forward as the point and direction.
/// </summary>
public class TestTouchSource : TouchSource
{
	public ITouchable Target;

	public bool Touching;

	public override float3 TipPosition => Slot.GlobalPosition;

	public override float3 TipDirection => Slot.Forward;

	public override TouchType TouchType => TouchType.Physical;

	protected override ITouchable GetTouchable(out float3 point, out float3 direction, out float3 directPoint, out bool touch)
	{
		point = Slot.GlobalPosition;
		direction = Slot.Forward;
		directPoint = point;
		touch = Touching;
		return Target;
	}
}
