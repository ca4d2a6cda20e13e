// Replacement for Elements.Core: MathHelper, geometric fitting helpers.
using System;
using System.Collections.Generic;

namespace Elements.Core
{
	public static class MathHelper
	{
		/// <summary>
		/// The plane nearest the points (least squares): through their centroid, the normal along
		/// the direction they spread least in. Points that don't span a plane give a forward normal.
		/// </summary>
		public static void FitPlane(IEnumerable<float3> points, out float3 center, out float3 normal)
		{
			float3 sum = float3.Zero;
			int count = 0;
			foreach (float3 p in points)
			{
				sum += p;
				count++;
			}
			center = count > 0 ? sum / count : float3.Zero;
			double xx = 0, xy = 0, xz = 0, yy = 0, yz = 0, zz = 0;
			foreach (float3 p in points)
			{
				float3 r = p - center;
				xx += r.x * r.x;
				xy += r.x * r.y;
				xz += r.x * r.z;
				yy += r.y * r.y;
				yz += r.y * r.z;
				zz += r.z * r.z;
			}
			// The normal solves the covariance system with the component of the largest
			// determinant fixed, the best conditioned of the three.
			double detX = yy * zz - yz * yz;
			double detY = xx * zz - xz * xz;
			double detZ = xx * yy - xy * xy;
			double max = Math.Max(detX, Math.Max(detY, detZ));
			if (count < 3 || max <= 1e-12)
			{
				normal = float3.Forward;
				return;
			}
			double3 n = max == detX ? new double3(detX, xz * yz - xy * zz, xy * yz - xz * yy) : (max == detY ? new double3(xz * yz - xy * zz, detY, xy * xz - yz * xx) : new double3(xy * yz - xz * yy, xy * xz - yz * xx, detZ));
			normal = new float3((float)n.x, (float)n.y, (float)n.z).Normalized;
		}
	}
}
