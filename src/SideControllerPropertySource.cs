using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Reads a named property of the VR controller on one side. The controller is looked up on every
/// evaluation, so a controller registered (or replaced) after binding is picked up.
/// </summary>
public abstract class SideControllerPropertySource<T, P> : DevicePropertySource<T, P> where T : struct where P : ControllerProperty
{
	public Chirality Side { get; private set; }

	protected override bool VolatileDevice => true;

	public SideControllerPropertySource(Chirality side, string propertyName, bool ignoreBlocks = false)
		: base(propertyName, ignoreBlocks)
	{
		Side = side;
	}

	protected override IInputDevice GetDevice(in InputEvaluationContext context)
	{
		return context.group.InputInterface?.GetVRControllerNode(Side);
	}
}

public class SideControllerDigitalSource : SideControllerPropertySource<bool, Digital>
{
	public SideControllerDigitalSource(Chirality side, string propertyName, bool ignoreBlocks = false)
		: base(side, propertyName, ignoreBlocks)
	{
	}

	protected override bool? GetValue() => CachedProperty?.Held;
}

public class SideControllerAnalogSource : SideControllerPropertySource<float, Analog>
{
	public SideControllerAnalogSource(Chirality side, string propertyName, bool ignoreBlocks = false)
		: base(side, propertyName, ignoreBlocks)
	{
	}

	protected override float? GetValue() => CachedProperty?.Value;
}

public class SideControllerAnalog2DSource : SideControllerPropertySource<float2, Analog2D>
{
	public SideControllerAnalog2DSource(Chirality side, string propertyName, bool ignoreBlocks = false)
		: base(side, propertyName, ignoreBlocks)
	{
	}

	protected override float2? GetValue() => CachedProperty?.Value;
}
