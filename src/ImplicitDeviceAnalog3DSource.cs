/*
 * Supplies the Value of a named Analog3D device property as float3 input; null while uncached.
 */
using Elements.Core;

namespace FenrefenEngine;

public class ImplicitDeviceAnalog3DSource : ImplicitDevicePropertySource<float3, Analog3D>
{
	protected override float3? GetValue()
	{
		return CachedProperty?.Value;
	}

	public ImplicitDeviceAnalog3DSource(string propertyName)
		: base(propertyName)
	{
	}
}
