namespace FenrefenEngine;

/// <summary>
/// Reads a named property of the device the binding was made for (its implicit device).
/// </summary>
public abstract class ImplicitDevicePropertySource<T, P> : DevicePropertySource<T, P> where T : struct where P : ControllerProperty
{
	public ImplicitDevicePropertySource(string propertyName)
		: base(propertyName)
	{
	}

	protected override IInputDevice GetDevice(in InputEvaluationContext context)
	{
		return context.binding?.ImplicitDevice;
	}
}
