/*
 * Merges two optional axis inputs into one. A missing primary gives null, a lone primary passes
 * through, and two values combine by the chosen handling. For example, Average of 0.4 and 0.8
 * gives 0.6.
 */
using System;

namespace FenrefenEngine;

public static class LocomotionHelper
{
	public static float? CombineInputs(float? primary, float? secondary, DualInputHandling handling)
	{
		if (primary.HasValue)
		{
			if (!secondary.HasValue)
			{
				return primary.Value;
			}
			return handling switch
			{
				DualInputHandling.PrimaryOnly => primary.Value, 
				DualInputHandling.Maximum => (primary > secondary) ? primary.Value : secondary.Value, 
				DualInputHandling.Average => (primary.Value + secondary.Value) * 0.5f, 
				DualInputHandling.Sum => primary.Value + secondary.Value, 
				_ => throw new Exception("Invalid DualInputHandling: " + handling), 
			};
		}
		return null;
	}
}
