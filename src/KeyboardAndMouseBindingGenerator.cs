/*
 * Attaches keyboard and mouse bindings to an input group by matching the group's runtime type in
 * an if/else chain. Only the first matching branch runs; ContextMenuInputs matches but gets no
 * bindings, and a group matching nothing only produces a logged warning. Bindings are trees of
 * InputNode factories: key or button sources, Gate nodes that pass a value only under given
 * modifier conditions, and transforms such as axis swaps, setting-based scaling and dT_inv.
 * Private helpers build the shared keyboard-look and WASD movement nodes.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using FenrefenEngine.CommonAvatar;

namespace FenrefenEngine;

public class KeyboardAndMouseBindingGenerator : IBindingGenerator
{
	public void Bind(InputGroup group)
	{
		if (group is InteractionHandlerInputs interactionHandlerInputs)
		{
			interactionHandlerInputs.Interact.AddBinding(InputNode.PrimarySecondary(InputNode.MouseButton(MouseButton.Left), null));
			interactionHandlerInputs.Strength.AddBinding(InputNode.PrimarySecondary(InputNode.ToAnalog(InputNode.MouseButton(MouseButton.Left), 8f)));
			interactionHandlerInputs.Grab.AddBinding(InputNode.PrimarySecondary(InputNode.MouseButton(MouseButton.Right), null));
			interactionHandlerInputs.Menu.AddBinding(InputNode.PrimarySecondary(InputNode.MouseButton(MouseButton.Middle), null));
			interactionHandlerInputs.Secondary.AddBinding(InputNode.PrimarySecondary(InputNode.Key(Key.R), null));
			interactionHandlerInputs.Secondary.AddBinding(InputNode.PrimarySecondary(InputNode.MouseButton(MouseButton.Button4), null));
			interactionHandlerInputs.TouchAxis.AddBinding(InputNode.PrimarySecondary(InputNode.MouseScroll(invert: false), null));
			// Y is a second Interact source besides left click; both bindings are evaluated for
			// the action.
			interactionHandlerInputs.Interact.AddBinding(InputNode.PrimarySecondary(InputNode.Key(Key.Y), null));
			interactionHandlerInputs.Menu.AddBinding(InputNode.PrimarySecondary(InputNode.Key(Key.T), null));
			// Left click passes only while Ctrl is held. The trailing arguments leave the implicit
			// device and name unset and put this binding at priority 10, while the other
			// interaction bindings use the default 0.
			interactionHandlerInputs.FocusUI.AddBinding(
				InputNode.PrimarySecondary(InputNode.Gate<bool>(InputNode.MouseButton(MouseButton.Left), InputNode.Key(Key.Control), returnResult: true)), null, null, 10);
			interactionHandlerInputs.ToggleEditMode.AddBinding(InputNode.PrimarySecondary(InputNode.Key(Key.F2), null));
		}
		else if (group is CommonActionsInputs commonActionsInputs)
		{
			// Shift+Ctrl+D also meets this Ctrl+D gate for Duplicate, since the Destroy gate below
			// contains Ctrl and D too. The two are split by priority, with Destroy evaluated in
			// the priority-10 pass.
			commonActionsInputs.Save.AddBinding(InputNode.PrimarySecondary(InputNode.Gate(InputNode.Key(Key.S), InputNode.Key(Key.Control), returnResult: true)), null, null, 0);
			commonActionsInputs.Duplicate.AddBinding(InputNode.PrimarySecondary(InputNode.Gate(InputNode.Key(Key.D), InputNode.Key(Key.Control), returnResult: true)), null, null, 0);
			commonActionsInputs.Destroy.AddBinding(InputNode.PrimarySecondary(InputNode.Gate(InputNode.Key(Key.D),
					InputNode.All(InputNode.Key(Key.Shift), InputNode.Key(Key.Control)), returnResult: true)), null, null, 10);
			// Delete is a second, ungated Destroy binding at the default priority.
			commonActionsInputs.Destroy.AddBinding(InputNode.PrimarySecondary(InputNode.Key(Key.Delete), null));
		}
		else if (group is ContextMenuInputs)
		{
		}
		else if (group is ClipboardInputs clipboardInputs)
		{
			clipboardInputs.Paste.AddBinding(InputNode.Gate(InputNode.KeyRepeat(Key.V), InputNode.Key(Key.Control), returnResult: true));
		}
		else if (group is PhotoInputs photoInputs)
		{
			// Print and P are interchangeable: Shift with either takes a photo, and Ctrl with
			// either starts the timer photo.
			photoInputs.TakePhoto.AddBinding(InputNode.Gate(InputNode.Key(Key.Print), InputNode.Key(Key.Shift), returnResult: true));
			photoInputs.StartTimerPhoto.AddBinding(InputNode.Gate(InputNode.Key(Key.Print), InputNode.Key(Key.Control), returnResult: true));
			photoInputs.TakePhoto.AddBinding(InputNode.Gate(InputNode.Key(Key.P), InputNode.Key(Key.Shift), returnResult: true));
			photoInputs.StartTimerPhoto.AddBinding(InputNode.Gate(InputNode.Key(Key.P), InputNode.Key(Key.Control), returnResult: true));
		}
		else if (group is LaserHoldInputs laserHoldInputs)
		{
			// Left click aligns. Scroll Y slides and scroll X rotates, both through dT_inv and
			// scaled by ScrollWheelGrabMoveSpeed.
			laserHoldInputs.Align.AddBinding(InputNode.PrimarySecondary(InputNode.MouseButton(MouseButton.Left), null));
			// target distance control
			laserHoldInputs.Slide.AddBinding(InputNode.PrimarySecondary(
				InputNode.Multiply<float>(InputNode.dT_inv<float>(InputNode.Y(InputNode.MouseScroll(invert: true))),
				InputNode.Setting<float, MouseSettings>(s => s.ScrollWheelGrabMoveSpeed))));
			// "normal" target rotation control
			laserHoldInputs.Rotate.AddBinding(InputNode.PrimarySecondary(
				InputNode.Multiply<float>(InputNode.dT_inv<float>(InputNode.X(InputNode.MouseScroll(invert: true))),
				InputNode.Setting<float, MouseSettings>(s => s.ScrollWheelGrabMoveSpeed))));
			// freeform control
			laserHoldInputs.Rotate.AddBinding(InputNode.PrimarySecondary(
				InputNode.Gate<float>(
					InputNode.X(
					InputNode.Multiply<float2>(InputNode.MouseMovement(),
					InputNode.Setting<float, MouseSettings>(s => s.ActualRotateSpeed))),
				InputNode.All(InputNode.Key(Key.Shift), InputNode.Key(Key.E)), returnResult: true)));
			// 3dof separate axes control
			laserHoldInputs.FreeformRotateDelta.AddBinding(InputNode.PrimarySecondary(
				InputNode.XYZ(
					InputNode.Gate<float2>(
					// mirror mouse_freeform to rotate the item in the same direction as the cursor is moving
					InputNode.Multiply<float2>(
					InputNode.Multiply<float2>(InputNode.YX(InputNode.MouseMovement()), new float2(1, -1)), // Swap X and Y axes to better match screen axes from a static above perspective view
					InputNode.Setting<float, MouseSettings>(s => s.ActualFreeformRotateSpeed)
					), InputNode.All(InputNode.Invert(InputNode.Key(Key.Shift)), InputNode.Key(Key.E)), returnResult: true))));
			// E freezes the cursor and is also the key that enables both freeform bindings above:
			// Shift+E sends mouse X to Rotate, and E without Shift drives FreeformRotateDelta. For
			// the latter, a mouse move of (3, 2) becomes (2, 3) after YX, then (2, -3) after the
			// multiply, before the speed setting is applied. The Shift-gated ScaleDelta below
			// reuses scroll Y, so Shift+scroll also feeds Slide, with ScaleDelta in the
			// priority-10 pass.
			laserHoldInputs.FreezeCursor.AddBinding(InputNode.PrimarySecondary(InputNode.Key(Key.E)));
			// range control
			laserHoldInputs.ScaleDelta.AddBinding(InputNode.PrimarySecondary(
				InputNode.Gate<float>(InputNode.Y(InputNode.MouseScroll(invert: true)), InputNode.Key(Key.Shift), returnResult: true)), null, null, 10);
		}
		else if (group is GlobalActions globalActions)
		{
			// Escape toggles the dash. V activates talk only while Ctrl is not held, so Ctrl+V,
			// used for Paste, does not also trigger talk; mouse Button5 is a second talk source.
			globalActions.ToggleDash.AddBinding(InputNode.Key(Key.Escape));
			globalActions.ActivateTalk.AddBinding(InputNode.Gate<bool>(InputNode.Key(Key.V), InputNode.Invert(InputNode.Key(Key.Control)), returnResult: true));
			globalActions.ActivateTalk.AddBinding(InputNode.MouseButton(MouseButton.Button5));
			globalActions.ToggleMute.AddBinding(InputNode.Key(Key.M));
		}
		else if (group is FenrefenEngine.Undo.UndoInputs undoInputs)
		{
			// Ctrl+Y is redo here, while plain Y is an Interact source in the interaction group.
			undoInputs.Undo.AddBinding(InputNode.Gate<bool>(InputNode.Key(Key.Z), InputNode.Key(Key.Control), returnResult: true));
			undoInputs.Redo.AddBinding(InputNode.Gate<bool>(InputNode.Key(Key.Y), InputNode.Key(Key.Control), returnResult: true));
		}
		else if (group is ScreenInputs screenInputs)
		{
			screenInputs.ToggleFirstAndThirdPerson.AddBinding(InputNode.Key(Key.F5));
			screenInputs.ToggleFreeformCamera.AddBinding(InputNode.Key(Key.F6));
			// Ctrl+F focuses and Alt+F unfocuses, while DevToolInputs binds plain F to its own
			// Focus.
			screenInputs.Focus.AddBinding(InputNode.Gate<bool>(InputNode.Key(Key.F), InputNode.Key(Key.Control), returnResult: true));
			screenInputs.Unfocus.AddBinding(InputNode.Gate<bool>(InputNode.Key(Key.F), InputNode.Key(Key.Alt), returnResult: true));
		}
		else if (group is ScreenCameraInputs screenCameraInputs)
		{
			// Mouse movement is scaled by ActualLookSpeed and passed through dT_inv; the helper on
			// the next line adds arrow keys as a second source for the same action.
			screenCameraInputs.Look.AddBinding(
				InputNode.dT_inv(InputNode.Multiply(InputNode.MouseMovement(),
				InputNode.Setting<float, MouseSettings>(s => s.ActualLookSpeed))));
			BindKeyboardLook(screenCameraInputs.Look);
			// The positional arguments set lockOnPress true and returnResult false, with Ctrl and
			// the right mouse button as gate inputs, at priority 10.
			screenCameraInputs.Pan.AddBinding(InputNode.Gate<float2>(InputNode.MouseMovement(), true, false, InputNode.Key(Key.Control), InputNode.MouseButton(MouseButton.Right)), null, null, 10);
			// A constant true goes through the same Ctrl and right-button gate into MultiTap with
			// 2 and 0.25f, also at priority 10.
			screenCameraInputs.ResetPan.AddBinding(
				InputNode.MultiTap(InputNode.Gate<bool>(InputNode.Constant(true), lockOnPress: false, returnResult: false, InputNode.Key(Key.Control), InputNode.MouseButton(MouseButton.Right)), 2, 0.25f, true), null, null, 10);
			// Right mouse drives ForceHeadLook directly and AlignHeadLook through MultiTap, with
			// both wrapped in NoBlocks.
			screenCameraInputs.ForceHeadLook.AddBinding(InputNode.NoBlocks(InputNode.MouseButton(MouseButton.Right)));
			screenCameraInputs.AlignHeadLook.AddBinding(InputNode.NoBlocks(InputNode.MultiTap(InputNode.MouseButton(MouseButton.Right))));
		}
		else if (group is UICameraInputs uiCameraInputs)
		{
			// Pan below reads this action through GroupAction by the name LockCursor, so renaming
			// it breaks the pan gate.
			uiCameraInputs.LockCursor.AddBinding(InputNode.Gate<bool>(InputNode.Constant(value: true), lockOnPress: true, returnResult: true, InputNode.Key(Key.Control), InputNode.MouseButton(MouseButton.Right)));
			// Zoom is the negated, inverted scroll Y through dT_inv, passed only while Ctrl is
			// held.
			uiCameraInputs.Zoom.AddBinding(InputNode.Gate<float>(
				InputNode.dT_inv(InputNode.Negate(InputNode.Y(InputNode.MouseScroll(invert: true)))), InputNode.Key(Key.Control), returnResult: true));
			uiCameraInputs.Pan.AddBinding(InputNode.Gate<float2>(
				InputNode.dT_inv(InputNode.Multiply(InputNode.MouseMovement(),
					InputNode.Setting<float, MouseSettings>(s => s.ActualPanSpeed))), InputNode.GroupAction<bool>("LockCursor"), returnResult: true));
		}
		else if (group is FreeformCameraInputs freeformCameraInputs)
		{
			// Right mouse together with either Ctrl or Alt is the gate input; the node is kept in
			// a local only to bind it on the next line.
			var releaseCursor = InputNode.Gate<bool>(InputNode.Constant(value: true), lockOnPress: true, returnResult: true, InputNode.Any(InputNode.Key(Key.Control), InputNode.Key(Key.Alt)), InputNode.MouseButton(MouseButton.Right));

			freeformCameraInputs.LockCursor.AddBinding(releaseCursor);
			// Mouse movement is swapped to YX, widened to float3 by XY_, scaled and passed through
			// dT_inv. The inner gate drops it while Alt is held, and the outer gate requires
			// LockCursor, so Alt moves mouse input from CameraLook to CameraOrbit below.
			freeformCameraInputs.CameraLook.AddBinding(InputNode.Gate<float3>(
				InputNode.Gate<float3>(
					InputNode.dT_inv<float3>(InputNode.Multiply<float3>(
						InputNode.XY_(InputNode.YX(InputNode.MouseMovement())),
						InputNode.Setting<float, MouseSettings>(s => s.ActualLookSpeed))),
				InputNode.Invert(InputNode.Key(Key.Alt)), returnResult: false),
				InputNode.GroupAction<bool>("LockCursor"), returnResult: true));
			// Keyboard look goes through the same YX then XY_ mapping as the mouse look above.
			BindKeyboardLook(freeformCameraInputs.CameraLook);
			freeformCameraInputs.CameraOrbit.AddBinding(InputNode.Gate<float2>(
				InputNode.Gate<float2>(
					InputNode.dT_inv(InputNode.Multiply(InputNode.MouseMovement(), InputNode.Setting<float, MouseSettings>(s => s.ActualLookSpeed))),
					InputNode.Key(Key.Alt), returnResult: false),
				InputNode.GroupAction<bool>("LockCursor"), returnResult: true));
			// Movement uses the WASD direction with a fast multiplier of 4 and the View reference,
			// passing only while LockCursor is true.
			freeformCameraInputs.CameraMove.AddBinding(InputNode.Gate<float3>
				(GenerateScreenDirection(overrideFast: 4, overrideReference: LocomotionReference.View), InputNode.GroupAction<bool>("LockCursor"), returnResult: true));
			// Same zoom node as the UI camera, but gated by LockCursor instead of Ctrl.
			freeformCameraInputs.CameraZoom.AddBinding(InputNode.Gate<float>(InputNode.dT_inv(
				InputNode.Negate(InputNode.Y(InputNode.MouseScroll(invert: true)))), InputNode.GroupAction<bool>("LockCursor"), returnResult: true));
		}
		else if (group is HeadInputs headInputs)
		{
			// Crouch is true while C is held or while TapToggle on C is on, then converted through
			// ToAnalog.
			headInputs.Crouch.AddBinding(InputNode.ToAnalog(InputNode.Any(InputNode.Key(Key.C), InputNode.TapToggle(InputNode.Key(Key.C), 0.15f)), 4f));
		}
		else if (group is GeneralLocomotionInputs generalLocomotionInputs)
		{
			// Ctrl+scroll Y drives SelfScaleDelta, and PageUp and PageDown step between modules.
			generalLocomotionInputs.SelfScaleDelta.AddBinding(InputNode.Gate<float>(InputNode.Y(InputNode.MouseScroll(invert: true)), InputNode.Key(Key.Control), returnResult: true));
			generalLocomotionInputs.NextModule.AddBinding(InputNode.Key(Key.PageUp));
			generalLocomotionInputs.PreviousModule.AddBinding(InputNode.Key(Key.PageDown));
		}
		else if (group is SmoothLocomotionInputs smoothLocomotionInputs)
		{
			// No overrides are passed, so the direction object keeps its own multipliers and
			// reference.
			smoothLocomotionInputs.Move.AddBinding(
				GenerateScreenDirection());
			smoothLocomotionInputs.Jump.AddBinding(InputNode.Key(Key.Space));
		}
		else if (group is SmoothThreeAxisLocomotionInputs smoothThreeAxisLocomotionInputs)
		{
			// Same movement and jump as smooth locomotion, plus X for Align.
			smoothThreeAxisLocomotionInputs.Move.AddBinding(
				GenerateScreenDirection());
			smoothThreeAxisLocomotionInputs.Jump.AddBinding(InputNode.Key(Key.Space));
			smoothThreeAxisLocomotionInputs.Align.AddBinding(InputNode.Key(Key.X));
		}
		else if (group is AnchorReleaseInputs anchorReleaseInputs)
		{
			anchorReleaseInputs.Release.AddBinding(InputNode.Key(Key.Space));
			// Space is bound both as the digital release and, through ToAnalog, as the release
			// strength.
			anchorReleaseInputs.ReleaseStrength.AddBinding(InputNode.ToAnalog(InputNode.Key(Key.Space), 4f));
		}
		else if (group is AnchorLocomotionInputs anchorLocomotionInputs)
		{
			anchorLocomotionInputs.PrimaryAction.AddBinding(InputNode.Key(Key.Space));
			// Axis takes keys in up, left, down, right order, matching the arrow-key axis below.
			anchorLocomotionInputs.PrimaryAxis.AddBinding(InputNode.Axis(InputNode.Key(Key.W), InputNode.Key(Key.A),
				InputNode.Key(Key.S), InputNode.Key(Key.D)));
			anchorLocomotionInputs.SecondaryAction.AddBinding(InputNode.Key(Key.RightControl));
			anchorLocomotionInputs.SecondaryAxis.AddBinding(InputNode.Axis(InputNode.Key(Key.UpArrow),
				InputNode.Key(Key.LeftArrow), InputNode.Key(Key.DownArrow), InputNode.Key(Key.RightArrow)));
		}
		else if (group is DevToolInputs devToolInputs)
		{
			// Plain F and I; the screen group uses Ctrl+F and Alt+F for its own focus actions.
			devToolInputs.Focus.AddBinding(InputNode.PrimarySecondary(InputNode.Key(Key.F)));
			devToolInputs.Inspector.AddBinding(InputNode.PrimarySecondary(InputNode.Key(Key.I)));
		}
		else
		{
			// Groups reaching here are left without keyboard and mouse bindings.
			UniLog.Warning($"Cannot bind {group} to Keyboard & Mouse");
		}
	}

	/// <summary>
	/// Arrow-key look is dropped while Ctrl is held.
	/// </summary>
	private void BindKeyboardLook(Analog2DAction action)
	{
		action.AddBinding(InputNode.Gate<float2>(GenerateKeyboardLook(), lockOnPress: true, returnResult: false, InputNode.Invert(InputNode.Key(Key.Control))));
	}

	/// <summary>
	/// The 3D overload puts the same gate around the float3 form.
	/// </summary>
	private void BindKeyboardLook(Analog3DAction action)
	{
		action.AddBinding(InputNode.Gate<float3>(GenerateKeyboardLook3D(), lockOnPress: true, returnResult: false, InputNode.Invert(InputNode.Key(Key.Control))));
	}

	private IInputNode<float3> GenerateKeyboardLook3D()
	{
		return InputNode.XY_(InputNode.YX(GenerateKeyboardLook()));
	}

	/// <summary>
	/// Arrow-key axis values pass only while the LookEnabled setting is true and are multiplied by
	/// the float2 Speed setting.
	/// </summary>
	private IInputNode<float2> GenerateKeyboardLook()
	{
		return InputNode.Multiply(InputNode.Gate<float2>(InputNode.Axis(InputNode.Invert(InputNode.Key(Key.UpArrow)), InputNode.Key(Key.LeftArrow),
				InputNode.Invert(InputNode.Key(Key.DownArrow)), InputNode.Key(Key.RightArrow)), lockOnPress: true, returnResult: false,
			InputNode.Setting<bool, KeyboardLookSettings>(s => s.LookEnabled)), 
			InputNode.Setting<float2, KeyboardLookSettings>(s => s.Speed));
	}

	/// <summary>
	/// Builds a new direction object on every call. Each override is applied only when given;
	/// otherwise the object's own FastMultiplier, SlowMultiplier and reference stay as they are.
	/// </summary>
	private ScreenLocomotionDirection GenerateScreenDirection(float? overrideFast = null, float? overrideSlow = null,
		LocomotionReference? overrideReference = null)
	{
		var screenLocomotionDirection = new ScreenLocomotionDirection();
		screenLocomotionDirection.Forward = InputNode.Key(Key.W);
		screenLocomotionDirection.Backward = InputNode.Key(Key.S);
		screenLocomotionDirection.Left = InputNode.Key(Key.A);
		screenLocomotionDirection.Right = InputNode.Key(Key.D);
		screenLocomotionDirection.Up = InputNode.Key(Key.Space);
		screenLocomotionDirection.Down = InputNode.Key(Key.C);
		// Fast holds while Shift is down or when MultiTap over the four WASD keys, with 2 and
		// 0.25f, fires.
		screenLocomotionDirection.Fast = InputNode.Any(
			InputNode.MultiTap(new IInputNode<bool>[] { InputNode.Key(Key.W), InputNode.Key(Key.A), InputNode.Key(Key.S), InputNode.Key(Key.D) }, 2, 0.25f),
			InputNode.Key(Key.Shift));
		// Slow is a toggle on Z rather than a held key.
		screenLocomotionDirection.Slow = InputNode.Toggle(InputNode.Key(Key.Z));
		if (overrideFast.HasValue)
		{
			screenLocomotionDirection.FastMultiplier = overrideFast.Value;
		}
		if (overrideSlow.HasValue)
		{
			screenLocomotionDirection.SlowMultiplier = overrideSlow.Value;
		}
		if (overrideReference.HasValue)
		{
			screenLocomotionDirection.OverrideReference = overrideReference.Value;
		}
		return screenLocomotionDirection;
	}
}
