// Replacement for Elements.Core: ConvexHullHelper and PointMerger, a point cloud's hull as
// triangle indices and the merging of points that lie too close together.
using System;
using System.Collections.Generic;

namespace Elements.Core
{
	public static class ConvexHullHelper
	{
		/// <summary>
		/// Adds the hull's triangles to indices (three per triangle, into points, wound
		/// counter-clockwise seen from outside). False when the points span no volume.
		/// </summary>
		public static bool GetConvexHull(RawList<float3> points, RawList<int> indices)
		{
			float3[] array = new float3[points.Count];
			Array.Copy(points.Elements, array, points.Count);
			CreateHullResult hull = new QuickHull().CreateHull(array);
			foreach ((int a, int b, int c) in hull.Faces)
			{
				indices.Add(a);
				indices.Add(b);
				indices.Add(c);
			}
			return hull.Faces.Count > 0;
		}
	}

	public static class PointMerger
	{
		/// <summary>
		/// Adds to result the points of source, leaving out each one closer than minDistance to a
		/// point already kept.
		/// </summary>
		public static void GetMergedPoints(RawList<float3> source, RawList<float3> result, double minDistance)
		{
			float distance = (float)minDistance;
			float cellSize = MathX.Max(distance, 1e-6f);
			Dictionary<(int, int, int), List<int>> cells = new Dictionary<(int, int, int), List<int>>();
			for (int i = 0; i < source.Count; i++)
			{
				float3 p = source[i];
				(int x, int y, int z) cell = ((int)MathF.Floor(p.x / cellSize), (int)MathF.Floor(p.y / cellSize), (int)MathF.Floor(p.z / cellSize));
				if (IsNear(cells, result, cell, p, distance))
				{
					continue;
				}
				if (!cells.TryGetValue(cell, out List<int> kept))
				{
					cells.Add(cell, kept = new List<int>());
				}
				kept.Add(result.Count);
				result.Add(p);
			}
		}

		private static bool IsNear(Dictionary<(int, int, int), List<int>> cells, RawList<float3> result, (int x, int y, int z) cell, float3 p, float distance)
		{
			for (int x = -1; x <= 1; x++)
			{
				for (int y = -1; y <= 1; y++)
				{
					for (int z = -1; z <= 1; z++)
					{
						if (!cells.TryGetValue((cell.x + x, cell.y + y, cell.z + z), out List<int> kept))
						{
							continue;
						}
						foreach (int index in kept)
						{
							if (MathX.Distance(result[index], p) < distance)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}
	}
}
