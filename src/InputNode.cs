using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Builds input binding trees: sources (device properties, keys, mouse), conversions and
/// combinations. Binding generators and controllers compose these into the nodes they add to an
/// input group's actions.
/// </summary>
public static class InputNode
{
	public static DigitalInputSource Digital(Digital digital) => new DigitalInputSource(digital);

	public static AnalogInputSource Analog(Analog analog) => new AnalogInputSource(analog);

	public static Analog2DInputSource Analog2D(Analog2D analog) => new Analog2DInputSource(analog);

	public static Analog3DInputSource Analog3D(Analog3D analog) => new Analog3DInputSource(analog);

	/// <summary>
	/// A named property of the VR controller on the given side.
	/// </summary>
	public static SideControllerDigitalSource Digital(Chirality side, string property, bool ignoreBlocks = false) => new SideControllerDigitalSource(side, property, ignoreBlocks);

	public static SideControllerAnalogSource Analog(Chirality side, string property, bool ignoreBlocks = false) => new SideControllerAnalogSource(side, property, ignoreBlocks);

	public static SideControllerAnalog2DSource Analog2D(Chirality side, string property, bool ignoreBlocks = false) => new SideControllerAnalog2DSource(side, property, ignoreBlocks);

	public static KeyInputSource Key(Key key) => new KeyInputSource(key);

	/// <summary>
	/// True on the key's press and then at the key repeat rate while it is held.
	/// </summary>
	public static KeyInputSource KeyRepeat(Key key) => new KeyInputSource(key, repeat: true);

	public static MouseButtonInputSource MouseButton(MouseButton button) => new MouseButtonInputSource(button);

	public static MouseMovementSource MouseMovement(bool normalized = false) => new MouseMovementSource(normalized);

	/// <summary>
	/// The scroll wheel's movement this update; inverted, scrolling up gives negative values.
	/// </summary>
	public static IInputNode<float2> MouseScroll(bool invert = false, bool normalized = false)
	{
		MouseScrollSource source = new MouseScrollSource(normalized);
		if (invert)
		{
			return new NegateAnalogInput<float2>(source);
		}
		return source;
	}

	public static ConstantInput<T> Constant<T>(T value) where T : struct => new ConstantInput<T>(value);

	public static SettingSource<T, S> Setting<T, S>(Func<S, T> getter, T defaultValue = default(T)) where T : struct where S : SettingComponent<S>, new()
	{
		return new SettingSource<T, S>(getter, defaultValue);
	}

	public static GroupActionInput<T> GroupAction<T>(string name) where T : struct => new GroupActionInput<T>(name);

	/// <summary>
	/// The primary node for the group of the user's primary hand, the secondary one for the other.
	/// </summary>
	public static PrimarySecondarySelector<T> PrimarySecondary<T>(IInputNode<T> primary, IInputNode<T> secondary = null) where T : struct
	{
		return new PrimarySecondarySelector<T>(primary, secondary);
	}

	public static NoBlocksInput<T> NoBlocks<T>(IInputNode<T> source) where T : struct => new NoBlocksInput<T>(source);

	public static GateInput<T> Gate<T>(IInputNode<T> source, IInputNode<bool> gate, bool returnResult = false) where T : struct
	{
		return new GateInput<T>(source, false, returnResult, gate);
	}

	public static GateInput<T> Gate<T>(IInputNode<T> source, bool lockOnPress, bool returnResult, params IInputNode<bool>[] gates) where T : struct
	{
		return new GateInput<T>(source, lockOnPress, returnResult, gates);
	}

	public static AnyInput Any(params IInputNode<bool>[] inputs) => new AnyInput(inputs);

	public static AllInput All(params IInputNode<bool>[] inputs) => new AllInput(inputs);

	public static InvertDigitalInput Invert(IInputNode<bool> input) => new InvertDigitalInput(input);

	public static ToggleInput Toggle(IInputNode<bool> toggle, IInputNode<bool> setOff = null) => new ToggleInput(toggle, setOff);

	public static TapToggle TapToggle(IInputNode<bool> source, float interval = 0.2f) => new TapToggle(source, interval);

	public static MultiTapInput MultiTap(IInputNode<bool> source, int tapCount = 2, float interval = 0.25f, bool ignoreNull = false)
	{
		return new MultiTapInput(source, toggle: false, tapCount, interval, ignoreNull);
	}

	public static MultiTapInput MultiTap(IEnumerable<IInputNode<bool>> sources, int tapCount = 2, float interval = 0.25f)
	{
		return new MultiTapInput(sources, toggle: false, tapCount, interval);
	}

	public static MultiTapInput MultiTapToggle(IInputNode<bool> source, int tapCount = 2, float tapSpeed = 0.25f)
	{
		return new MultiTapInput(source, toggle: true, tapCount, tapSpeed);
	}

	/// <summary>
	/// Eases from 0 to 1 while the input is held, at the given rate per second.
	/// </summary>
	public static DigitalToAnalog ToAnalog(IInputNode<bool> input, float target = 4f, CurvePreset curve = CurvePreset.Smooth)
	{
		return new DigitalToAnalog(input, target, target, curve);
	}

	public static AnalogToDigital ToDigital(IInputNode<float> input, float activation = 0.5f, float? deactivation = null)
	{
		return new AnalogToDigital(input, activation, deactivation);
	}

	/// <summary>
	/// A 2D axis from four buttons: up and right positive.
	/// </summary>
	public static DigitalToAxis Axis(IInputNode<bool> up, IInputNode<bool> left, IInputNode<bool> down, IInputNode<bool> right)
	{
		return new DigitalToAxis
		{
			Up = up,
			Left = left,
			Down = down,
			Right = right
		};
	}

	public static GetAnalog2D_Axis X(IInputNode<float2> input) => new GetAnalog2D_Axis(input, 0);

	public static GetAnalog2D_Axis Y(IInputNode<float2> input) => new GetAnalog2D_Axis(input, 1);

	public static Swizzle_YX YX(IInputNode<float2> input) => new Swizzle_YX(input);

	public static Swizzle_XY0 XY_(IInputNode<float2> input) => new Swizzle_XY0(input);

	/// <summary>
	/// The 2D value as the X and Y of a 3D one (Z zero).
	/// </summary>
	public static Swizzle_XY0 XYZ(IInputNode<float2> input) => new Swizzle_XY0(input);

	public static Analog2DMagnitude Magnitude(IInputNode<float2> input) => new Analog2DMagnitude(input);

	public static Analog2DDeadzone Deadzone(IInputNode<float2> input, float deadzone = 0.1f) => new Analog2DDeadzone(input, deadzone);

	public static NegateAnalogInput<T> Negate<T>(IInputNode<T> input) where T : struct => new NegateAnalogInput<T>(input);

	public static MultiplyInput<T> Multiply<T>(IInputNode<T> a, IInputNode<T> b) where T : struct => new MultiplyInput<T>(a, b);

	public static ScaleInput<T> Multiply<T>(IInputNode<T> a, IInputNode<float> b) where T : struct => new ScaleInput<T>(a, b);

	public static MultiplyInputByConstant<T> Multiply<T>(IInputNode<T> a, T b) where T : struct => new MultiplyInputByConstant<T>(a, b);

	/// <summary>
	/// Raises the value's magnitude to the power, keeping its direction.
	/// </summary>
	public static PowerInput<T> Pow<T>(IInputNode<T> a, IInputNode<float> power) where T : struct => new PowerInput<T>(a, power);

	/// <summary>
	/// Maps the 0..1 range of the value onto outputMin..outputMax.
	/// </summary>
	public static RemapInput<T> Remap<T>(IInputNode<T> value, T outputMin, T outputMax) where T : struct
	{
		return new RemapInput<T>
		{
			Value = value,
			OutputMin = outputMin,
			OutputMax = outputMax
		};
	}

	/// <summary>
	/// Value per second: divides the value by the update's time.
	/// </summary>
	public static DivideDeltaTime<T> dT_inv<T>(IInputNode<T> input) where T : struct => new DivideDeltaTime<T>(input);

	/// <summary>
	/// Snap or smooth turning (by the movement settings) from one axis.
	/// </summary>
	public static VR_SingleLocomotionTurn LocomotionTurn(IInputNode<float> axis)
	{
		return new VR_SingleLocomotionTurn(axis);
	}
}
