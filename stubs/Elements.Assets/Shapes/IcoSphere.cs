// Replacement for Elements.Assets' IcoSphere: a subdivided icosahedron sphere shape of a MeshX.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// An icosahedron whose triangles are split in four Subdivisions times, pushed onto a sphere of
	/// Radius. Flat shading gives every triangle its own vertices; those faces can be pushed out
	/// (FlatFaceExtrude, a fraction of the radius) and shrunk about their centers (FlatFaceScale).
	/// </summary>
	public class IcoSphere : MeshXShape
	{
		public int Subdivisions { get; }

		public bool FlatShading { get; }

		public float Radius = 0.5f;

		public float FlatFaceExtrude;

		public float FlatFaceScale = 1f;

		private readonly List<float3> _directions = new List<float3>();

		private readonly List<int> _triangles = new List<int>();

		public IcoSphere(TriangleSubmesh submesh, int subdivisions, bool flatShading) : base(submesh)
		{
			Subdivisions = Math.Max(0, subdivisions);
			FlatShading = flatShading;
			BuildTopology();
			int triangles = _triangles.Count / 3;
			Allocate(flatShading ? triangles * 3 : _directions.Count, triangles);
			for (int t = 0; t < triangles; t++)
			{
				if (flatShading)
				{
					SetTriangle(t, t * 3, t * 3 + 1, t * 3 + 2);
				}
				else
				{
					SetTriangle(t, _triangles[t * 3], _triangles[t * 3 + 1], _triangles[t * 3 + 2]);
				}
			}
		}

		private void BuildTopology()
		{
			float g = (1f + MathF.Sqrt(5f)) * 0.5f;
			float3[] corners =
			{
				new float3(-1, g, 0), new float3(1, g, 0), new float3(-1, -g, 0), new float3(1, -g, 0),
				new float3(0, -1, g), new float3(0, 1, g), new float3(0, -1, -g), new float3(0, 1, -g),
				new float3(g, 0, -1), new float3(g, 0, 1), new float3(-g, 0, -1), new float3(-g, 0, 1)
			};
			foreach (float3 corner in corners)
			{
				_directions.Add(corner.Normalized);
			}
			_triangles.AddRange(new[]
			{
				0, 11, 5, 0, 5, 1, 0, 1, 7, 0, 7, 10, 0, 10, 11, 1, 5, 9, 5, 11, 4, 11, 10, 2, 10, 7, 6, 7, 1, 8,
				3, 9, 4, 3, 4, 2, 3, 2, 6, 3, 6, 8, 3, 8, 9, 4, 9, 5, 2, 4, 11, 6, 2, 10, 8, 6, 7, 9, 8, 1
			});
			for (int level = 0; level < Subdivisions; level++)
			{
				Dictionary<long, int> midpoints = new Dictionary<long, int>();
				int Midpoint(int a, int b)
				{
					long key = a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a;
					if (!midpoints.TryGetValue(key, out int index))
					{
						index = _directions.Count;
						_directions.Add(((_directions[a] + _directions[b]) * 0.5f).Normalized);
						midpoints[key] = index;
					}
					return index;
				}
				List<int> next = new List<int>(_triangles.Count * 4);
				for (int t = 0; t < _triangles.Count; t += 3)
				{
					int a = _triangles[t], b = _triangles[t + 1], c = _triangles[t + 2];
					int ab = Midpoint(a, b), bc = Midpoint(b, c), ca = Midpoint(c, a);
					next.AddRange(new[] { a, ab, ca, b, bc, ab, c, ca, bc, ab, bc, ca });
				}
				_triangles.Clear();
				_triangles.AddRange(next);
			}
		}

		private static float2 SphereUV(in float3 d) => new float2(0.5f + MathF.Atan2(d.z, d.x) / (MathF.PI * 2f), 0.5f + MathF.Asin(Math.Clamp(d.y, -1f, 1f)) / MathF.PI);

		public override void Update()
		{
			if (!FlatShading)
			{
				for (int i = 0; i < _directions.Count; i++)
				{
					SetVertex(i, _directions[i] * Radius, _directions[i], SphereUV(_directions[i]));
				}
			}
			else
			{
				for (int t = 0; t < _triangles.Count / 3; t++)
				{
					float3 a = _directions[_triangles[t * 3]], b = _directions[_triangles[t * 3 + 1]], c = _directions[_triangles[t * 3 + 2]];
					float3 center = (a + b + c) / 3f;
					float3 normal = center.Normalized;
					float3 offset = normal * FlatFaceExtrude;
					for (int corner = 0; corner < 3; corner++)
					{
						float3 d = _directions[_triangles[t * 3 + corner]];
						float3 position = (center + (d - center) * FlatFaceScale + offset) * Radius;
						SetVertex(t * 3 + corner, position, normal, SphereUV(d));
					}
				}
			}
			FixWinding();
		}
	}
}
