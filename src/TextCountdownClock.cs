/*
 * Drives a string field on every update with the time left until CountdownTime, formatted as
 * hours, minutes and seconds.
 */
using Elements.Core;
using Elements.Quantity;

#nullable enable

namespace FenrefenEngine;

[Category(new string[] { "Utility" })]
public class TextCountdownClock : Component
{
	public readonly Sync<double> CountdownTime;

	public readonly Sync<bool> AllowNegative;

	public readonly FieldDrive<string> TextTarget;

	protected override void OnCommonUpdate()
	{
		// CountdownTime is an absolute world time; with 100 and a WorldTime of 40, 60 seconds
		// remain.
		double value = CountdownTime - base.Time.WorldTime;
		if (!AllowNegative)
		{
			// Clamps at zero unless negative time is allowed.
			value = MathX.Max(value, 0.0);
		}
		Time time = new Time(value);
		if (TextTarget.Target != null)
		{
			TextTarget.Target.Value = time.FormatCompound(Elements.Quantity.Time.HourMinuteSecond);
		}
	}
}
