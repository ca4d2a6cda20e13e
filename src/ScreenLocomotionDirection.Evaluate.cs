using Elements.Core;

namespace FenrefenEngine;

public partial class ScreenLocomotionDirection
{
	/// <summary>
	/// Movement in the user's local frame: X right, Y up, Z forward, from the buttons and the axis
	/// (X sideways, Y forward). The direction is clamped to length 1, then scaled by FastMultiplier
	/// or SlowMultiplier while those are held (fast wins). Null when no input has a value.
	/// </summary>
	public float3? Evaluate(in InputEvaluationContext context)
	{
		bool? forward = Forward?.Evaluate(in context);
		bool? backward = Backward?.Evaluate(in context);
		bool? left = Left?.Evaluate(in context);
		bool? right = Right?.Evaluate(in context);
		bool? up = Up?.Evaluate(in context);
		bool? down = Down?.Evaluate(in context);
		float2? axis = Axis?.Evaluate(in context);
		bool? fast = Fast?.Evaluate(in context);
		bool? slow = Slow?.Evaluate(in context);
		if (!forward.HasValue && !backward.HasValue && !left.HasValue && !right.HasValue && !up.HasValue && !down.HasValue && !axis.HasValue)
		{
			return null;
		}
		float3 direction = new float3(Value(right) - Value(left), Value(up) - Value(down), Value(forward) - Value(backward));
		if (axis.HasValue)
		{
			direction += new float3(axis.Value.x, 0f, axis.Value.y);
		}
		if (direction.Magnitude > 1f)
		{
			direction = direction.Normalized;
		}
		if (fast ?? false)
		{
			direction *= FastMultiplier;
		}
		else if (slow ?? false)
		{
			direction *= SlowMultiplier;
		}
		return direction;
	}

	private static float Value(bool? button)
	{
		return (button ?? false) ? 1f : 0f;
	}
}
