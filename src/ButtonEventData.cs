/*
 * An immutable value describing one button press: the component that caused it, and the press
 * position in world space, in local space, and in normalized form.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public readonly struct ButtonEventData
{
	public readonly Component source;

	public readonly float3 globalPoint;

	public readonly float2 localPoint;

	public readonly float2 normalizedPressPoint;

	public ButtonEventData(Component pressSource, in float3 globalPressPoint, in float2 localPressPoint, in float2 normalizedPressPoint)
	{
		source = pressSource;
		globalPoint = globalPressPoint;
		localPoint = localPressPoint;
		this.normalizedPressPoint = normalizedPressPoint;
	}
}
