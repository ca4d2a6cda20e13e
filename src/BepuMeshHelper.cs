using System;
using System.Numerics;
using BepuPhysics.Collidables;
using BepuUtilities.Memory;
using Elements.Assets;
using Elements.Core;
using BepuMesh = BepuPhysics.Collidables.Mesh;
using BepuTriangle = BepuPhysics.Collidables.Triangle;

namespace FenrefenEngine;

/// <summary>
/// Builds the physics shapes of meshes: a triangle mesh collider and a convex hull. Saved
/// variants of these are meshes themselves (the collision or hull geometry), read back alike.
/// </summary>
public static class BepuMeshHelper
{
	/// <summary>
	/// One collider triangle per mesh triangle, in the order RaycastHit.GetTriangle counts them:
	/// submesh by submesh, each twice when dual sided (front then back), and three empty places for
	/// each point of a point submesh.
	/// </summary>
	public static void ComputeMeshCollider(MeshX mesh, bool dualSided, BufferPool pool, object bufferLock, Action releaseLock, out BepuMesh collidable)
	{
		int count = 0;
		foreach (Submesh submesh in mesh.Submeshes)
		{
			count += submesh is TriangleSubmesh ? submesh.Count * (dualSided ? 2 : 1) : submesh.Count * 3;
		}
		Buffer<BepuTriangle> triangles;
		lock (bufferLock)
		{
			pool.Take(Math.Max(count, 1), out triangles);
		}
		float3[] positions = mesh.RawPositions;
		int index = 0;
		foreach (Submesh submesh in mesh.Submeshes)
		{
			int[] indices = submesh.RawIndicies;
			for (int i = 0; i < submesh.Count; i++)
			{
				if (submesh is TriangleSubmesh)
				{
					Vector3 a = positions[indices[i * 3]];
					Vector3 b = positions[indices[i * 3 + 1]];
					Vector3 c = positions[indices[i * 3 + 2]];
					triangles[index++] = new BepuTriangle(a, b, c);
					if (dualSided)
					{
						triangles[index++] = new BepuTriangle(a, c, b);
					}
				}
				else
				{
					Vector3 point = positions[indices[i]];
					for (int j = 0; j < 3; j++)
					{
						triangles[index++] = new BepuTriangle(point, point, point);
					}
				}
			}
		}
		// The mesh data isn't read after this, so its lock goes before the tree is built.
		releaseLock?.Invoke();
		if (count == 0)
		{
			triangles[0] = default(BepuTriangle);
		}
		lock (bufferLock)
		{
			collidable = new BepuMesh(triangles, count, Vector3.One, pool);
		}
	}

	public static void DeserializeMeshCollider(MeshX mesh, bool dualSided, MeshCompression compression, System.IO.Stream stream, BufferPool pool, object bufferLock, Action releaseLock, out BepuMesh collidable)
	{
		ComputeMeshCollider(new MeshX(stream), dualSided, pool, bufferLock, releaseLock, out collidable);
	}

	/// <summary>
	/// The hull of the mesh's vertices; its points are relative to center, the hull's centroid.
	/// </summary>
	public static void ComputeConvexHull(MeshX mesh, BufferPool pool, object bufferLock, Action releaseLock, out ConvexHull convexHull, out float3 center)
	{
		Vector3[] points = new Vector3[mesh.VertexCount];
		float3[] positions = mesh.RawPositions;
		for (int i = 0; i < points.Length; i++)
		{
			points[i] = positions[i];
		}
		releaseLock?.Invoke();
		if (points.Length == 0)
		{
			convexHull = default(ConvexHull);
			center = new float3(float.NaN, float.NaN, float.NaN);
			return;
		}
		lock (bufferLock)
		{
			convexHull = new ConvexHull(points, pool, out Vector3 hullCenter);
			center = hullCenter;
		}
	}

	public static void DeserializeConvexHull(MeshCompression compression, System.IO.Stream stream, BufferPool pool, object bufferLock, out ConvexHullBepuData data)
	{
		ComputeConvexHull(new MeshX(stream), pool, bufferLock, null, out data.convexHull, out data.center);
	}
}
