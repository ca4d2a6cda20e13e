/*
 * Provides a standard controller made of plain Analog and Digital fields, with no state-applying
 * code of its own. Vibration requests are forwarded to an assignable callback.
 */
using Elements.Core;
using Renderite.Shared;
using System;

namespace FenrefenEngine;

public class VirtualController : TrackedObject, IStandardController
{
	/// <summary>
	/// Neither hand has a tutorial model, so both paths return null.
	/// </summary>
	public string LeftTutorialModel => null;

	public string RightTutorialModel => null;

	public string DeviceModel { get; set; } = "Default";

	[AnalogQuantization(-1, 1, 10, 0b11110000, 0)]
	public readonly Analog BatteryLevel;
	[AnalogQuantization(0, 1, 10, 0b11110000, -1, true)]
	public readonly Digital BatteryCharging;

	public readonly Analog Strength;
	public readonly Analog2D Axis;

	public readonly Digital TouchingStrength;
	public readonly Digital TouchingAxis;

	public readonly Digital ActionPrimary;
	public readonly Digital ActionMenu;
	public readonly Digital ActionGrab;
	public readonly Digital ActionSecondary;

	public Chirality Side { get; set; }

	/// <summary>
	/// Interface members must be properties, so these explicit implementations expose the readonly
	/// fields under the IBatteryLevel and IStandardController names.
	/// </summary>
	Analog IBatteryLevel.BatteryLevel => BatteryLevel;
	Digital IBatteryLevel.BatteryCharging => BatteryCharging;

	Analog IStandardController.Strength => Strength;
	Analog2D IStandardController.Axis => Axis;
	Digital IStandardController.TouchingStrength => TouchingStrength;
	Digital IStandardController.TouchingAxis => TouchingAxis;
	Digital IStandardController.ActionPrimary => ActionPrimary;
	Digital IStandardController.ActionMenu => ActionMenu;
	Digital IStandardController.ActionGrab => ActionGrab;
	Digital IStandardController.ActionSecondary => ActionSecondary;

	public Action<double> VibrationCallback;

	/// <summary>
	/// Does nothing when vibration is disabled on Input or when no callback is assigned. Otherwise
	/// the callback receives time unchanged.
	/// </summary>
	public void Vibrate(double time)
	{
		if (!Input.ControllerVibrationEnabled) 
			return;
	
		VibrationCallback?.Invoke(time);
	}

	public double ShortInterval => 0.00025;
	public double MediumInterval => 0.001;
	public double LongInterval => 0.003;
}
