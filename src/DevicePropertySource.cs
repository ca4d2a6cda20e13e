/*
 * Base for input nodes that read a named property from a device chosen by the subclass, caching
 * the property lookup. Evaluate resolves device and property, returns null when none is found or
 * the property is blocked, optionally registers a block, then asks the subclass for the value.
 */
namespace FenrefenEngine;

public abstract class DevicePropertySource<T, P> : IInputNode<T>, IInputNode where T : struct where P : ControllerProperty
{
	private IInputDevice _device;

	protected P CachedProperty { get; private set; }

	public string PropertyName { get; private set; }

	public bool IgnoreBlocks { get; set; }

	protected abstract IInputDevice GetDevice(in InputEvaluationContext context);

	protected abstract T? GetValue();

	protected virtual bool VolatileDevice => false;

	public DevicePropertySource(string propertyName, bool ignoreBlocks = false)
	{
		PropertyName = propertyName;
		IgnoreBlocks = ignoreBlocks;
	}

	public T? Evaluate(in InputEvaluationContext context)
	{
		EnsureSource(in context);
		if (CachedProperty == null)
		{
			return null;
		}
		if (!IgnoreBlocks && context.group.Block.IsPropertyBlocked(CachedProperty))
		{
			return null;
		}
		if (context.ShouldRegisterBlocks)
		{
			context.group.Block.RegisterProperty(CachedProperty, context.ShouldRegisterGroupBlocks);
		}
		return GetValue();
	}

	public void ResetNode()
	{
	}

	private void EnsureSource(in InputEvaluationContext context)
	{
		// Once a volatile device is resolved, it is fetched again on each evaluation; a different
		// device drops the cached property so it is looked up again.
		if (VolatileDevice && _device != null)
		{
			IInputDevice device = GetDevice(in context);
			if (device != _device)
			{
				CachedProperty = null;
				_device = device;
				if (_device == null)
				{
					return;
				}
			}
		}
		// A cached property or blank name skips lookup, so a blank name always evaluates to null.
		if (!(CachedProperty == null) || string.IsNullOrWhiteSpace(PropertyName))
		{
			return;
		}
		if (_device == null)
		{
			_device = GetDevice(in context);
		}
		if (_device != null)
		{
			CachedProperty = _device.GetProperty<P>(PropertyName);
		}
	}
}
