/*
 * Named spatial variable with a priority, bounds, a dirty flag that ClearBoundsDirty resets, and a
 * point containment test.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public interface ISpatialVariable : IWorldElement
{
	string VariableName { get; }

	int Priority { get; }

	bool BoundsDirty { get; }

	BoundingBox Bounds { get; }

	bool ContainsPoint(float3 globalPoint);

	void ClearBoundsDirty();
}

public interface ISpatialVariable<T> : ISpatialVariable, IWorldElement
{
	/// <summary>
	/// Sampling returns a T together with a blend weight through an out parameter; BoundsChanged is
	/// a settable callback.
	/// </summary>
	T Sample(in float3 globalPoint, out float blendWeight);

	Action<ISpatialVariable<T>> BoundsChanged { get; set; }
}
