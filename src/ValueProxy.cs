/*
 * Holds a synced value and exposes it through IValueSource. Construct builds a new grabbable slot
 * carrying the value, with a label and a colour chosen from the value's type.
 */
using Elements.Core;
using FenrefenEngine.ProtoFlux;

namespace FenrefenEngine;

[Category("Common UI/Proxies")]
public class ValueProxy<T> : Component, IValueSource<T>
{
	public readonly Sync<T> Value;

	/// <summary>
	/// Only engine primitive types count as valid type arguments.
	/// </summary>
	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	/// <summary>
	/// A new grabbable proxy slot holding the value, labelled with it.
	/// </summary>
	public static IGrabbable Construct(World world, T value)
	{
		Slot slot = world.AddSlot("ValueProxy");
		slot.AttachComponent<ValueProxy<T>>().Value.Value = value;
		// A null value is labelled "null".
		return InspectorHelper.SetupProxyVisual(slot, value?.ToString() ?? "null", typeof(T).GetTypeColor(), float3.Zero);
	}

	T IValueSource<T>.Value => Value.Value;

	object IValueSource.BoxedValue => Value.Value;
}
