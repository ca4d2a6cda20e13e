// Replacement for Elements.Assets' Frame: a flat rectangular frame shape of a MeshX.
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A flat border of Thickness around a ContentSize hole, centered and facing -Z; UV0 spans the
	/// outer rectangle times UVScale.
	/// </summary>
	public class Frame : MeshXShape
	{
		public float2 ContentSize = float2.One;

		public float Thickness = 0.1f;

		public float2 UVScale = float2.One;

		public Frame(TriangleSubmesh submesh) : base(submesh)
		{
			Allocate(8, 8);
			// Vertices 0-3 are the inner corners, 4-7 the outer ones, both going round.
			for (int side = 0; side < 4; side++)
			{
				int next = (side + 1) % 4;
				SetQuad(side * 2, side, side + 4, next + 4, next);
			}
		}

		public override void Update()
		{
			float2 inner = ContentSize * 0.5f;
			float2 outer = inner + new float2(Thickness, Thickness);
			for (int i = 0; i < 4; i++)
			{
				float2 corner = new float2(i >= 2 ? 1f : -1f, i == 1 || i == 2 ? 1f : -1f);
				SetCorner(i, corner * inner, outer);
				SetCorner(i + 4, corner * outer, outer);
			}
			FixWinding();
		}

		private void SetCorner(int index, in float2 p, in float2 outer)
		{
			float2 uv = (p + outer) / MathX.Max(outer * 2f, 1E-06f) * UVScale;
			SetVertex(index, new float3(p.x, p.y, 0f), float3.Backward, uv);
		}
	}
}
