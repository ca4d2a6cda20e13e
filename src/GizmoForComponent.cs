/*
 * Attribute naming the component type a gizmo class is for.
 */
using System;

namespace FenrefenEngine;

public class GizmoForComponent : Attribute
{
	public Type TargetComponent { get; }

	public GizmoForComponent(Type targetComponent)
	{
		TargetComponent = targetComponent;
	}
}
