// Replacement for Elements.Assets' BevelBox: a box shape of a MeshX with chamfered edges and corners.
using System;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A box of Size centered on its origin whose edges are cut off at 45 degrees, Bevel deep
	/// (at most half the smallest side): six faces, twelve edge strips and eight corner triangles.
	/// UV0 projects each face along its main axis, times UVScale.
	/// </summary>
	public class BevelBox : MeshXShape
	{
		public float3 Size = float3.One;

		public float Bevel = 0.1f;

		public float3 UVScale = float3.One;

		private int _vertex;

		private int _triangle;

		public BevelBox(TriangleSubmesh submesh) : base(submesh)
		{
			Allocate(6 * 4 + 12 * 4 + 8 * 3, 6 * 2 + 12 * 2 + 8);
		}

		public override void Update()
		{
			float3 half = Size * 0.5f;
			float bevel = MathX.Clamp(Bevel, 0f, MathX.Min(half.x, MathX.Min(half.y, half.z)));
			float3 inner = half - new float3(bevel, bevel, bevel);
			_vertex = 0;
			_triangle = 0;
			for (int axis = 0; axis < 3; axis++)
			{
				int u = (axis + 1) % 3, v = (axis + 2) % 3;
				for (int sign = -1; sign <= 1; sign += 2)
				{
					// A face: the inner rectangle pushed out to the side.
					float3 n = Axis(axis, sign);
					Quad(n, Point(axis, sign * half[axis], u, -inner[u], v, -inner[v]), Point(axis, sign * half[axis], u, inner[u], v, -inner[v]), Point(axis, sign * half[axis], u, inner[u], v, inner[v]), Point(axis, sign * half[axis], u, -inner[u], v, inner[v]));
					// The edge strips running along axis, between the faces of u and v.
					for (int su = -1; su <= 1; su += 2)
					{
						float3 a = Point(u, su * half[u], v, sign * inner[v], axis, -inner[axis]);
						float3 b = Point(u, su * half[u], v, sign * inner[v], axis, inner[axis]);
						float3 c = Point(u, su * inner[u], v, sign * half[v], axis, inner[axis]);
						float3 d = Point(u, su * inner[u], v, sign * half[v], axis, -inner[axis]);
						Quad((Axis(u, su) + Axis(v, sign)).Normalized, a, b, c, d);
					}
				}
			}
			for (int corner = 0; corner < 8; corner++)
			{
				float3 s = new float3((corner & 1) == 0 ? -1f : 1f, (corner & 2) == 0 ? -1f : 1f, (corner & 4) == 0 ? -1f : 1f);
				float3 normal = s.Normalized;
				int start = _vertex;
				Vertex(new float3(s.x * half.x, s.y * inner.y, s.z * inner.z), normal);
				Vertex(new float3(s.x * inner.x, s.y * half.y, s.z * inner.z), normal);
				Vertex(new float3(s.x * inner.x, s.y * inner.y, s.z * half.z), normal);
				SetTriangle(_triangle++, start, start + 1, start + 2);
			}
			FixWinding();
		}

		private static float3 Axis(int axis, float sign) => Point(axis, sign, (axis + 1) % 3, 0f, (axis + 2) % 3, 0f);

		private static float3 Point(int a, float va, int b, float vb, int c, float vc)
		{
			Span<float> p = stackalloc float[3];
			p[a] = va;
			p[b] = vb;
			p[c] = vc;
			return new float3(p[0], p[1], p[2]);
		}

		private void Quad(in float3 normal, in float3 a, in float3 b, in float3 c, in float3 d)
		{
			int start = _vertex;
			Vertex(a, normal);
			Vertex(b, normal);
			Vertex(c, normal);
			Vertex(d, normal);
			SetQuad(_triangle, start, start + 1, start + 2, start + 3);
			_triangle += 2;
		}

		private void Vertex(in float3 position, in float3 normal)
		{
			// Projected along the normal's main axis.
			float3 abs = MathX.Abs(normal);
			int axis = abs.x >= abs.y && abs.x >= abs.z ? 0 : (abs.y >= abs.z ? 1 : 2);
			int u = (axis + 1) % 3, v = (axis + 2) % 3;
			float2 uv = new float2((position[u] + Size[u] * 0.5f) * UVScale[u], (position[v] + Size[v] * 0.5f) * UVScale[v]);
			SetVertex(_vertex++, position, normal, uv);
		}
	}
}
