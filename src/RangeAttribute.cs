/*
 * Holds float bounds plus a text format that defaults to "0.00". The minimum and maximum are not
 * checked against each other.
 */
using System;

namespace FenrefenEngine
{
	public class RangeAttribute : Attribute
	{
		public readonly float Min;

		public readonly float Max;

		public readonly string TextFormat;

		public RangeAttribute(float min, float max, string textFormat = "0.00")
		{
			Min = min;
			Max = max;
			TextFormat = textFormat;
		}
	}
}
