using System;

namespace FenrefenEngine;

public class MaterialProperty
{
	public bool Initialized => Index != null;

	public string Name { get; private set; }

	public int? Index { get; private set; }

	public MaterialProperty(string name)
	{
		Name = name;
	}

	public void Initialize(int index)
	{
		// Repeating the same index is allowed and changes nothing; only a different index throws.
		if (Initialized && index != Index)
		{
			throw new InvalidOperationException("Property " + Name + " is already initialized! Cannot assign a different index.");
		}
		Index = index;
	}

	/// <summary>
	/// A property of the name, so the static property fields can be declared from their names.
	/// </summary>
	public static implicit operator MaterialProperty(string name)
	{
		return new MaterialProperty(name);
	}

	/// <summary>
	/// Lets the property stand in as its slot number; throws until Initialize has run.
	/// </summary>
	public static implicit operator int(MaterialProperty property)
	{
		if (property.Index.HasValue)
		{
			return property.Index.Value;
		}
		throw new InvalidOperationException("Property " + property.Name + " is not initialized");
	}
}
