/*
 * Holds three float layout sizes and formats them as one readable string.
 */
using Elements.Core;

namespace FenrefenEngine.UIX;

public struct LayoutMetrics
{
	public float min;

	public float preferred;

	public float flexible;

	public override string ToString()
	{
		return $"Min: {min}, Preferred: {preferred}, Flexible: {flexible}";
	}
}
