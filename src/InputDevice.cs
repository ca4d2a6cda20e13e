/*
 * Keeps a device's identity and an ordered list of controller properties, which callers fetch by
 * position or by name as a requested subtype. Initialize sets the owning input interface, index
 * and name, and RegisterProperty appends properties in call order, which fixes the positions
 * GetProperty(int) reads.
 */
using System.Collections.Generic;
using System.Linq;
using Elements.Core;

namespace FenrefenEngine;

public class InputDevice : IInputDevice
{
	private List<ControllerProperty> _properties = new List<ControllerProperty>();

	public InputInterface Input { get; private set; }

	public int DeviceIndex { get; private set; }

	public string Name { get; private set; }

	public bool IsDeviceActive { get; set; } = true;

	public int PropertyCount
	{
		get
		{
			return _properties.Count;
		}
	}

	public T GetProperty<T>(int index) where T : ControllerProperty
	{
		// An out-of-range index throws from the list itself, and a property of another type throws
		// InvalidOperationException rather than returning null.
		if (_properties[index] is T result)
		{
			return result;
		}
		throw new System.InvalidOperationException($"Property {_properties[index].Name} is not of type {typeof(T)}");
	}

	public T GetProperty<T>(string name) where T : ControllerProperty
	{
		// Registration does not check names, so if two properties share a name the first one
		// registered wins.
		ControllerProperty controllerProperty = _properties.FirstOrDefault((ControllerProperty p) => p.Name == name);
		if (controllerProperty == null)
		{
			throw new KeyNotFoundException("Property " + name + " not found");
		}
		if (controllerProperty is T result)
		{
			return result;
		}
		throw new System.InvalidOperationException($"Property {controllerProperty.Name} is not of type {typeof(T)}");
	}

	public virtual void Initialize(InputInterface input, int deviceIndex, string name)
	{
		Input = input;
		DeviceIndex = deviceIndex;
		Name = name;
	}

	/// <summary>
	/// Properties can only be appended, so PropertyCount never shrinks.
	/// </summary>
	public void RegisterProperty(ControllerProperty property)
	{
		if (property == null)
		{
			throw new System.ArgumentNullException("property");
		}
		_properties.Add(property);
	}
}
