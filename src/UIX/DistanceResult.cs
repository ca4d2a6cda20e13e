/*
 * Immutable pair of a value and a float distance, set once through the constructor.
 */
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine.UIX;

public readonly struct DistanceResult<T>
{
	public readonly T value;
	public readonly float distance;

	public DistanceResult(T value, float distance)
	{
		this.value = value;
		this.distance = distance;
	}
}
