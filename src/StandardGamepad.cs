/*
 * Turns gamepad states into StandardGamepad devices and binds their controls to input groups.
 * GamepadManager creates one device per display name the first time it sees that name and forwards
 * every state to it. Each device reads its GamepadSettings, substitutes an empty state when input
 * should be ignored, then updates its sticks, buttons, triggers and D-pad. Bind attaches controls
 * to each recognized input group, and the Generate helpers build the turn and movement nodes
 * shared by several groups.
 */
using Elements.Core;
using Renderite.Shared;
using System.Collections.Generic;

namespace FenrefenEngine
{
	public class GamepadManager
	{
		public InputInterface Input { get; private set; }

		/// <summary>
		/// Created lazily on the first non-null state list, and keyed by display name.
		/// </summary>
		private Dictionary<string, StandardGamepad> _gamepads;

		public GamepadManager(InputInterface input)
		{
			Input = input;
		}

		public void UpdateGamepads(List<GamepadState> states, float deltaTime)
		{
			// A null list leaves every device holding its previous values.
			if (states is null)
				return;

			if (_gamepads is null)
				_gamepads = new Dictionary<string, StandardGamepad>();

			foreach (var state in states)
			{
				// Devices are keyed by display name, so two pads reporting the same name share one
				// device; entries are never removed here.
				if (!this._gamepads.TryGetValue(state.displayName, out var gamepad))
				{
					UniLog.Log("Registering gamepad: " + state.displayName);
					gamepad = this.Input.CreateDevice<StandardGamepad>(state.displayName);
					this._gamepads.Add(state.displayName, gamepad);
				}

				gamepad.UpdateState(state, deltaTime);
			}
		}
	}

	public class StandardGamepad : InputDevice, IBindingGenerator
	{
		/// <summary>
		/// Default-constructed state that is fed in place of real input when input should be
		/// ignored.
		/// </summary>
		private static readonly GamepadState EmptyGamepadState = new();

		public readonly Analog2D LeftThumbstick;

		public readonly Digital LeftThumbstickClick;

		public readonly Analog2D RightThumbstick;

		public readonly Digital RightThumbstickClick;

		public readonly Digital DPadUp;

		public readonly Digital DPadRight;

		public readonly Digital DPadDown;

		public readonly Digital DPadLeft;

		public readonly Analog2D DPad;

		public readonly Analog LeftTrigger;

		public readonly Analog RightTrigger;

		public readonly Digital LeftBumper;

		public readonly Digital RightBumper;

		public readonly Digital Start;

		public readonly Digital Menu;

		public readonly Digital A;

		public readonly Digital B;

		public readonly Digital X;

		public readonly Digital Y;

		public readonly Digital Paddle0;

		public readonly Digital Paddle1;

		public readonly Digital Paddle2;

		public readonly Digital Paddle3;

		private GamepadSettings _settings;

		public override void Initialize(InputInterface input, int deviceIndex, string name)
		{
			base.Initialize(input, deviceIndex, name);
			// Only the latest GamepadSettings is kept, and _settings stays null until the callback
			// first runs.
			Settings.RegisterComponentChanges<GamepadSettings>(OnGamepadSettingsChanged);
		}

		private void OnGamepadSettingsChanged(GamepadSettings setting)
		{
			this._settings = setting;
		}

		public void UpdateState(GamepadState state, float deltaTime)
		{
			// Input counts when the setting allows unfocused use or the window is focused; with no
			// settings received yet, only focus decides.
			bool processInput = (this._settings?.UseGamepadWhenUnfocused.Value ?? false) || this.Input.IsWindowFocused;
			// The empty state is still pushed through every control rather than skipping the
			// update, so controls take its values instead of keeping the last real ones.
			GamepadState stateToUse = processInput ? state : EmptyGamepadState;
			this.UpdateStateInternal(stateToUse, deltaTime);
		}

		private void UpdateStateInternal(GamepadState state, float deltaTime)
		{
			LeftThumbstick.UpdateValue(state.leftThumbstick, deltaTime);
			LeftThumbstickClick.UpdateState(state.leftThumbstickClick);
			RightThumbstick.UpdateValue(state.rightThumbstick, deltaTime);
			RightThumbstickClick.UpdateState(state.rightThumbstickClick);

			UpdateDPad(state.dPadUp, state.dPadRight, state.dPadDown, state.dPadLeft, deltaTime);
			LeftTrigger.UpdateValue(state.leftTrigger, deltaTime);
			RightTrigger.UpdateValue(state.rightTrigger, deltaTime);
			LeftBumper.UpdateState(state.leftBumper);
			RightBumper.UpdateState(state.rightBumper);

			Start.UpdateState(state.start);
			Menu.UpdateState(state.menu);

			A.UpdateState(state.a);
			B.UpdateState(state.b);
			X.UpdateState(state.x);
			Y.UpdateState(state.y);

			Paddle0.UpdateState(state.paddle0);
			Paddle1.UpdateState(state.paddle1);
			Paddle2.UpdateState(state.paddle2);
			Paddle3.UpdateState(state.paddle3);
		}

		/// <summary>
		/// Updates the four D-pad buttons and the D-pad axis they make: right and up are positive.
		/// </summary>
		private void UpdateDPad(bool up, bool right, bool down, bool left, float deltaTime)
		{
			DPadUp.UpdateState(up);
			DPadRight.UpdateState(right);
			DPadDown.UpdateState(down);
			DPadLeft.UpdateState(left);
			// Opposite directions cancel each other. Right plus up gives (1, 1), and right plus
			// left plus down gives (0, -1).
			DPad.UpdateValue(new float2((right ? 1 : 0) - (left ? 1 : 0), (up ? 1 : 0) - (down ? 1 : 0)), deltaTime);
		}

		public void Bind(InputGroup group)
		{
			// Matches the group by its runtime type; an unrecognized group only logs a warning and
			// gets no bindings.
			switch (group)
			{
				case GlobalActions g:
					g.ToggleDash.AddBinding(Start);
					break;
				case InteractionHandlerInputs ih:
					// The right trigger becomes digital through ToDigital with 0.6 and 0.4, while
					// Strength below reads the same trigger as an analog value.
					ih.Interact.AddBinding(InputNode.PrimarySecondary
						(
							primary: InputNode.ToDigital(InputNode.Analog(RightTrigger), 0.6f, 0.4f)
						),
						this);
					ih.Strength.AddBinding(InputNode.PrimarySecondary
						(
							primary: InputNode.Analog(RightTrigger)
						),
						this);
					ih.Grab.AddBinding(InputNode.PrimarySecondary
						(
							primary: InputNode.Digital(RightBumper)
						),
						this);
					ih.Menu.AddBinding(InputNode.PrimarySecondary(
						primary: InputNode.Digital(Y)
						),
						this);
					ih.Secondary.AddBinding(InputNode.PrimarySecondary(
						primary: InputNode.Digital(X)
						),
						this);
					break;
				case ContextMenuInputs cmi:
					cmi.SelectDirection.AddBinding(RightThumbstick);
					// Uses the same trigger conversion as Interact.
					cmi.Select.AddBinding(InputNode.ToDigital(InputNode.Analog(RightTrigger), 0.6f, 0.4f), this);
					break;
				case LaserHoldInputs lhi:
					lhi.Align.AddBinding(
						InputNode.PrimarySecondary(
							primary: InputNode.Digital(RightThumbstickClick)
						),
						this
					);
					// The right stick's Y axis drives Slide and its X axis drives Rotate.
					lhi.Slide.AddBinding(
						InputNode.PrimarySecondary(
							primary: InputNode.Y(InputNode.Analog2D(RightThumbstick))
						),
						this
					);
					lhi.Rotate.AddBinding(
						InputNode.PrimarySecondary(
				  			primary: InputNode.X(InputNode.Analog2D(RightThumbstick))
						),
						this
					);
					break;
				case ScreenCameraInputs sci:
					// Look takes the right stick, applies Pow with ThumbstickLookExponent, then
					// multiplies by ThumbstickLookSpeed. Both values are read from GamepadSettings
					// through Setting nodes.
					sci.Look.AddBinding(
						InputNode.Multiply(
							a: InputNode.Pow(
								a: InputNode.Analog2D(RightThumbstick),
								power: InputNode.Setting<float, GamepadSettings>(s => (float)s.ThumbstickLookExponent)
							),
							b: InputNode.Setting<float, GamepadSettings>(s => (float)s.ThumbstickLookSpeed)
						),
						this
					);
					break;
				case HeadInputs hi:
					// Crouch has two bindings on the left bumper: one driven directly by the
					// button, and one through MultiTapToggle with two taps and tapSpeed 0.25. Both
					// pass through ToAnalog with target 4 and a smooth curve.
					hi.Crouch.AddBinding(InputNode.ToAnalog(InputNode.Digital(LeftBumper), target: 4, curve: CurvePreset.Smooth), this);
					hi.Crouch.AddBinding(InputNode.ToAnalog(InputNode.MultiTapToggle(InputNode.Digital(LeftBumper), tapCount: 2, tapSpeed: 0.25f), target: 4, curve: CurvePreset.Smooth), this);
					break;
				case TeleportInputs ti:
					ti.Teleport.AddBinding(LeftThumbstickClick);
					// Y is negated, so pulling the left stick backward gives a positive value,
					// which ToDigital turns into Backstep.
					ti.Backstep.AddBinding(InputNode.ToDigital(InputNode.Negate(InputNode.Y(InputNode.Analog2D(LeftThumbstick))), 0.8f, 0.4f), this);
					// Turning uses the right stick's X axis, built by GenerateTurn and shared with
					// smooth locomotion.
					ti.TurnDelta.AddBinding(GenerateTurn(), this);
					break;
				case SmoothLocomotionInputs smli:
					smli.Move.AddBinding(GenerateScreenDirection(), this);
					smli.Jump.AddBinding(A);
					smli.TurnDelta.AddBinding(GenerateTurn(), this);
					break;
				case SmoothThreeAxisLocomotionInputs smli3:
					// Three-axis locomotion gets no turn binding; B is bound to Align instead.
					smli3.Move.AddBinding(GenerateScreenDirection(), this);
					smli3.Jump.AddBinding(A);
					smli3.Align.AddBinding(B);
					break;
				case CommonAvatar.AnchorLocomotionInputs al:
					al.PrimaryAxis.AddBinding(LeftThumbstick);
					al.SecondaryAxis.AddBinding(RightThumbstick);
					al.PrimaryAction.AddBinding(LeftThumbstickClick);
					al.SecondaryAction.AddBinding(RightThumbstickClick);
					break;
				case CommonAvatar.AnchorReleaseInputs ari:
					ari.Release.AddBinding(A);
					ari.ReleaseStrength.AddBinding(InputNode.Magnitude(InputNode.Analog2D(LeftThumbstick)), this);
					break;

				default:
					UniLog.Warning($"Cannot bind {group} to Standard Gamepad ({this.Name})");
					break;
			}
		}

		private VR_SingleLocomotionTurn GenerateTurn()
		{
			return new VR_SingleLocomotionTurn
			(
				axis: InputNode.X(InputNode.Analog2D(RightThumbstick))
			);
		}

		private ScreenLocomotionDirection GenerateScreenDirection()
		{
			var direction = new ScreenLocomotionDirection
			{
				Axis = InputNode.Analog2D(LeftThumbstick),
				Fast = InputNode.Digital(LeftThumbstickClick),
				Left = InputNode.Digital(DPadLeft),
				Right = InputNode.Digital(DPadRight),
				Up = InputNode.Digital(DPadUp),
				Down = InputNode.Digital(DPadDown),
			};

			// These two lines replace the D-pad Up and Down set in the initializer, so vertical
			// movement comes from A and the left bumper, while the D-pad keeps left and right.
			direction.Up = InputNode.Digital(A);
			direction.Down = InputNode.Digital(LeftBumper);

			return direction;
		}
	}
}
