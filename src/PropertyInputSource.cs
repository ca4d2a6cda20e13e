using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Reads one given device property (a button, trigger or stick the binding names directly). A
/// blocked property yields null; otherwise the property is registered as read, so blocking groups
/// hide it from the groups after them.
/// </summary>
public abstract class PropertyInputSource<T, P> : IInputNode<T>, IInputNode where T : struct where P : ControllerProperty
{
	public P Property { get; private set; }

	public bool IgnoreBlocks { get; set; }

	public PropertyInputSource(P property, bool ignoreBlocks = false)
	{
		Property = property;
		IgnoreBlocks = ignoreBlocks;
	}

	protected abstract T GetValue(P property);

	public T? Evaluate(in InputEvaluationContext context)
	{
		if (Property == null)
		{
			return null;
		}
		InputBlockManager block = context.group.Block;
		if (block != null)
		{
			if (!IgnoreBlocks && block.IsPropertyBlocked(Property))
			{
				return null;
			}
			if (context.ShouldRegisterBlocks)
			{
				block.RegisterProperty(Property, context.ShouldRegisterGroupBlocks);
			}
		}
		return GetValue(Property);
	}

	public void ResetNode()
	{
	}
}

/// <summary>
/// Whether the button is held.
/// </summary>
public class DigitalInputSource : PropertyInputSource<bool, Digital>
{
	public DigitalInputSource(Digital property, bool ignoreBlocks = false)
		: base(property, ignoreBlocks)
	{
	}

	protected override bool GetValue(Digital property) => property.Held;
}

public class AnalogInputSource : PropertyInputSource<float, Analog>
{
	public AnalogInputSource(Analog property, bool ignoreBlocks = false)
		: base(property, ignoreBlocks)
	{
	}

	protected override float GetValue(Analog property) => property.Value;
}

public class Analog2DInputSource : PropertyInputSource<float2, Analog2D>
{
	public Analog2DInputSource(Analog2D property, bool ignoreBlocks = false)
		: base(property, ignoreBlocks)
	{
	}

	protected override float2 GetValue(Analog2D property) => property.Value;
}

public class Analog3DInputSource : PropertyInputSource<float3, Analog3D>
{
	public Analog3DInputSource(Analog3D property, bool ignoreBlocks = false)
		: base(property, ignoreBlocks)
	{
	}

	protected override float3 GetValue(Analog3D property) => property.Value;
}
