/*
 * Passes null through and raises any value below 0.001 to exactly 0.001, leaving all other values
 * unchanged.
 */
using System;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class TubeSpiralMeshMonoAdapter : FieldAdapter<float?>
{
	private const float EPSILON = 0.001f;

	protected override float? Convert(float? value)
	{
		if (!value.HasValue)
		{
			return null;
		}
		if (value.Value < 0.001f)
		{
			return 0.001f;
		}
		return value.Value;
	}
}
