using Elements.Core;

namespace FenrefenEngine;

public partial class DigitalToAxis
{
	/// <summary>
	/// Right and Up count +1, Left and Down -1, so opposite buttons cancel. Null only when none of
	/// the buttons has a value.
	/// </summary>
	public float2? Evaluate(in InputEvaluationContext context)
	{
		bool? left = Left?.Evaluate(in context);
		bool? right = Right?.Evaluate(in context);
		bool? up = Up?.Evaluate(in context);
		bool? down = Down?.Evaluate(in context);
		if (!left.HasValue && !right.HasValue && !up.HasValue && !down.HasValue)
		{
			return null;
		}
		float x = ((right ?? false) ? 1f : 0f) - ((left ?? false) ? 1f : 0f);
		float y = ((up ?? false) ? 1f : 0f) - ((down ?? false) ? 1f : 0f);
		return new float2(x, y);
	}
}
