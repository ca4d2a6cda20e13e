using BepuPhysics.Collidables;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A mesh's convex hull for the physics: the hull's points are relative to center, in the mesh's
/// space (NaN when the mesh has no points).
/// </summary>
public struct ConvexHullBepuData
{
	public float3 center;

	public ConvexHull convexHull;
}
