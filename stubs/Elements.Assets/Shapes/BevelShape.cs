// Replacement for Elements.Assets: the base of the beveled slab shapes (BevelPlane, BevelStripe).
using System;
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A slab of Thickness (along Z, its front facing -Z) whose outline the subclass gives. The
	/// front face is the outline inset by the border; a 45 degree bevel leads from it to the
	/// outline. The border is half the thickness, or all of it in Relief (the bevel then reaches the
	/// back). Placed by Position, Rotation and Scale.
	/// </summary>
	public abstract class BevelShape : MeshXShape
	{
		public float3 Position;

		public floatQ Rotation = floatQ.Identity;

		public float3 Scale = float3.One;

		public float Thickness;

		public bool Relief;

		private readonly List<float2> _outline = new List<float2>();

		protected BevelShape(TriangleSubmesh submesh) : base(submesh)
		{
		}

		/// <summary>Adds the outline's corners, counter-clockwise in the XY plane.</summary>
		protected abstract void BuildOutline(List<float2> points);

		public override void Update()
		{
			Update(out _);
		}

		/// <summary>
		/// Writes the shape; geometryChanged tells whether its vertex or triangle count changed
		/// (a cut or slant reaching zero merges corners).
		/// </summary>
		public void Update(out bool geometryChanged)
		{
			_outline.Clear();
			BuildOutline(_outline);
			for (int i = _outline.Count - 1; i >= 0 && _outline.Count > 1; i--)
			{
				if (MathX.Approximately(_outline[i], _outline[(i + 1) % _outline.Count]))
				{
					_outline.RemoveAt(i);
				}
			}
			int n = _outline.Count;
			int vertices = n * 10;
			int triangles = Math.Max(0, n - 2) * 2 + n * 4;
			geometryChanged = vertices != vertexCount || triangles != triangleCount;
			Allocate(vertices, triangles);
			float border = Relief ? Thickness : Thickness * 0.5f;
			float front = Thickness * -0.5f;
			float2 min = _outline[0], max = _outline[0];
			foreach (float2 p in _outline)
			{
				min = MathX.Min(min, p);
				max = MathX.Max(max, p);
			}
			float2 size = max - min;
			float3 center = new float3((min + max) * 0.5f, 0f);
			for (int i = 0; i < n; i++)
			{
				float2 p = _outline[i];
				float2 inset = p + InsetOffset(_outline[(i + n - 1) % n], p, _outline[(i + 1) % n]) * border;
				SetPoint(i, inset, front, float3.Backward, min, size);
				SetPoint(n + i, p, -front, float3.Forward, min, size);
			}
			for (int i = 2; i < n; i++)
			{
				SetTriangle(i - 2, 0, i - 1, i);
				SetTriangle(n - 2 + i - 2, n, n + i - 1, n + i);
			}
			int v = n * 2;
			int t = Math.Max(0, n - 2) * 2;
			for (int i = 0; i < n; i++)
			{
				int j = (i + 1) % n;
				float2 a = _outline[i], b = _outline[j];
				float2 ia = a + InsetOffset(_outline[(i + n - 1) % n], a, b) * border;
				float2 ib = b + InsetOffset(a, b, _outline[(j + 1) % n]) * border;
				float2 edge = b - a;
				float3 outward = new float3(edge.y, -edge.x, 0f).Normalized;
				// The bevel runs at 45 degrees from the front face to the outline.
				WriteQuad(v, t, new float3(ia, front), new float3(ib, front), new float3(b, front + border), new float3(a, front + border), (outward + float3.Backward).Normalized, min, size);
				WriteQuad(v + 4, t + 2, new float3(a, front + border), new float3(b, front + border), new float3(b, -front), new float3(a, -front), outward, min, size);
				v += 8;
				t += 4;
			}
			for (int i = vertexStart; i < vertexStart + vertexCount; i++)
			{
				float3 normal = Mesh.RawNormals[i] / Scale;
				Mesh.RawPositions[i] = Position + Rotation * (Mesh.RawPositions[i] * Scale);
				Mesh.RawNormals[i] = (Rotation * normal).Normalized;
			}
			FixWinding();
		}

		/// <summary>
		/// How far a corner moves inward per unit of border so that both its edges move by one
		/// unit.
		/// </summary>
		private static float2 InsetOffset(in float2 previous, in float2 corner, in float2 next)
		{
			float2 n0 = InwardNormal(corner - previous);
			float2 n1 = InwardNormal(next - corner);
			float d = 1f + MathX.Dot(n0, n1);
			return d < 1e-4f ? n0 : (n0 + n1) / d;
		}

		private static float2 InwardNormal(in float2 edge) => new float2(-edge.y, edge.x).Normalized;

		private void SetPoint(int index, in float2 p, float z, in float3 normal, in float2 min, in float2 size)
		{
			SetVertex(index, new float3(p, z), normal, UV(p, min, size));
		}

		private void WriteQuad(int v, int t, in float3 a, in float3 b, in float3 c, in float3 d, in float3 normal, in float2 min, in float2 size)
		{
			SetVertex(v, a, normal, UV(a.xy, min, size));
			SetVertex(v + 1, b, normal, UV(b.xy, min, size));
			SetVertex(v + 2, c, normal, UV(c.xy, min, size));
			SetVertex(v + 3, d, normal, UV(d.xy, min, size));
			SetQuad(t, v, v + 1, v + 2, v + 3);
		}

		// Planar UVs over the outline's bounds, the same on every face.
		private static float2 UV(in float2 p, in float2 min, in float2 size) => new float2(size.x == 0f ? 0f : (p.x - min.x) / size.x, size.y == 0f ? 0f : (p.y - min.y) / size.y);
	}
}
