/*
 * Records where a ray struck a collider: the point, the surface normal, the distance along the ray
 * and an index into the collider's triangles. Hits compare by distance alone, so sorting orders
 * them nearest first. GetTriangle maps the stored index back onto the submeshes of the collider's
 * mesh.
 */
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using System;

namespace FenrefenEngine
{
	[DataModelType]
	public partial struct RaycastHit : IEquatable<RaycastHit>, IComparable<RaycastHit>
	{
		public float3 Point;

		public float3 Normal;

		public float Distance;

		public ICollider Collider;

		public int TriangleIndex;

		public bool IsMeshCollider => MeshCollider != null;

		public MeshCollider MeshCollider => Collider as MeshCollider;

		public RaycastHit(in float3 point, in float3 normal, float distance, ICollider collider, int triangleIndex)
		{
			Point = point;
			Normal = normal;
			Distance = distance;
			Collider = collider;
			TriangleIndex = triangleIndex;
		}

		public override bool Equals(object obj)
		{
			if (obj is RaycastHit)
			{
				return Equals((RaycastHit)obj);
			}
			return false;
		}

		public override int GetHashCode()
		{
			// A null Collider contributes 0 to the XOR instead of throwing.
			return Point.GetHashCode() ^ Normal.GetHashCode() ^ Distance.GetHashCode() ^ (Collider?.GetHashCode() ?? 0) ^ TriangleIndex.GetHashCode();
		}

		public Triangle GetTriangle()
		{
			MeshX mesh = MeshCollider?.Mesh.Target?.Asset?.Data;
			if (mesh == null)
			{
				return default(Triangle);
			}
			// Dual-sided colliders count each triangle twice, so index >> 1 recovers the source
			// triangle; e.g. index 5 in a 3-triangle submesh gives a count of 6 and maps to
			// triangle 2.
			bool dualSided = MeshCollider.Sidedness.Value == MeshColliderSidedness.DualSided;
			int index = TriangleIndex;
			foreach (Submesh submesh in mesh.Submeshes)
			{
				if (submesh is TriangleSubmesh triangleSubmesh)
				{
					int count = triangleSubmesh.Count;
					if (dualSided)
					{
						count *= 2;
					}
					if (index < count)
					{
						return (!dualSided) ? triangleSubmesh.GetTriangle(index) : triangleSubmesh.GetTriangle(index >> 1);
					}
					// Indices run across the submeshes in order, so this submesh's span is
					// subtracted before the next one is tested.
					index -= count;
				}
				else
				{
					if (!(submesh is PointSubmesh pointSubmesh))
					{
						throw new NotImplementedException("Submesh type not supported: " + submesh.GetType());
					}
					// A point submesh takes three index slots per point, and a hit inside that
					// range yields an empty triangle.
					int pointCount = pointSubmesh.Count * 3;
					if (index < pointCount)
					{
						return default(Triangle);
					}
					index -= pointCount;
				}
			}
			return default(Triangle);
		}

		public override string ToString()
		{
			return $"Hit Point: {Point}, Normal: {Normal}, Distance: {Distance}, Collider: {Collider}, TriangleIndex: {TriangleIndex}";
		}

		public int CompareTo(RaycastHit other)
		{
			// Only Distance is compared, so hits at equal distance rank as equal whatever their
			// other fields hold.
			return Distance.CompareTo(other.Distance);
		}
	}
}
