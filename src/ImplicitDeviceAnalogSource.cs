/*
 * Supplies the Value of a named Analog device property as float input; null while uncached.
 */
namespace FenrefenEngine;

public class ImplicitDeviceAnalogSource : ImplicitDevicePropertySource<float, Analog>
{
	protected override float? GetValue()
	{
		return CachedProperty?.Value;
	}

	public ImplicitDeviceAnalogSource(string propertyName)
		: base(propertyName)
	{
	}
}
