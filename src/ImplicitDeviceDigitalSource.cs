/*
 * Supplies the Held state of a named Digital device property as bool input; null while uncached.
 */
namespace FenrefenEngine;

public class ImplicitDeviceDigitalSource : ImplicitDevicePropertySource<bool, Digital>
{
	protected override bool? GetValue()
	{
		return CachedProperty?.Held;
	}

	public ImplicitDeviceDigitalSource(string propertyName)
		: base(propertyName)
	{
	}
}
