using Elements.Core;

namespace FenrefenEngine;

public partial class Analog3D
{
	/// <summary>
	/// Same rules as Analog.UpdateValue: Delta is taken before Value is overwritten, and a zero
	/// deltaTime yields an infinite or NaN Velocity.
	/// </summary>
	public void UpdateValue(in float3 newValue, float deltaTime)
	{
		Delta = newValue - Value;
		Value = newValue;
		Velocity = Delta / deltaTime;
	}
}
