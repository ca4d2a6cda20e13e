/*
 * Supplies the Value of a named Analog2D device property as float2 input; null while uncached.
 */
using Elements.Core;

namespace FenrefenEngine;

public class ImplicitDeviceAnalog2DSource : ImplicitDevicePropertySource<float2, Analog2D>
{
	protected override float2? GetValue()
	{
		return CachedProperty?.Value;
	}

	public ImplicitDeviceAnalog2DSource(string propertyName)
		: base(propertyName)
	{
	}
}
