/*
 * Each grab builds a new ValueProxy slot holding this component's current value.
 */
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category("UIX/Interaction")]
public class ValueProxySource<T> : Component, IUIGrabbable
{
	public readonly Sync<T> Value;

	public IGrabbable TryGrab(Component grabber, Canvas.InteractionData eventData, in float3 point)
	{
		return ValueProxy<T>.Construct(base.World, Value.Value);
	}
}
