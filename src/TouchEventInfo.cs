/*
 * Immutable record of one touch event: hover and touch states, three vectors, the touch type and
 * its source. GetEventState picks hover or touch by TouchEventType and throws for any other value.
 * ToString tolerates a null source and prints an empty name and id.
 */
using System;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public readonly struct TouchEventInfo
{
	public readonly EventState hover;

	public readonly EventState touch;

	public readonly float3 point;

	public readonly float3 tip;

	public readonly float3 direction;

	public readonly TouchType type;

	public readonly TouchSource source;

	/// <summary>
	/// The point, tip and direction vectors are passed by reference but are copied into the fields.
	/// </summary>
	public TouchEventInfo(EventState hover, EventState touch, in float3 point, in float3 tip, in float3 direction, TouchType type, TouchSource source)
	{
		this.hover = hover;
		this.touch = touch;
		this.point = point;
		this.tip = tip;
		this.direction = direction;
		this.type = type;
		this.source = source;
	}

	public EventState GetEventState(TouchEventType eventType)
	{
		return eventType switch
		{
			TouchEventType.Hover => hover, 
			TouchEventType.Touch => touch, 
			_ => throw new Exception("Invalid Event Type"), 
		};
	}

	public override string ToString()
	{
		string text = source?.Name;
		return $"Hover: {hover}, Touch: {touch}, Point: {point}, Tip: {tip}, Direction: {direction}, Type: {type}, Source: {text} ({source?.ReferenceID})";
	}
}
