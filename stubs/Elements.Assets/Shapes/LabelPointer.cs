// Replacement for Elements.Assets' LabelPointer: a label's pointer and underline shape of a MeshX.
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A flat wedge from TargetPoint (its tip) to LabelPoint (Width wide), and an underline Width
	/// thick running from LabelPoint along the label's right for LabelWidth times ExpandLerp; both
	/// lie in the label's plane (LabelRotation, facing its -Z). Dual sided ones face both ways.
	/// </summary>
	public class LabelPointer : MeshXShape
	{
		public bool DualSided { get; }

		public float3 LabelPoint;

		public float3 TargetPoint;

		public floatQ LabelRotation = floatQ.Identity;

		public float LabelWidth = 0.1f;

		public float Width = 0.005f;

		public float ExpandLerp = 1f;

		public LabelPointer(TriangleSubmesh submesh, bool dualSided) : base(submesh)
		{
			DualSided = dualSided;
			int sides = dualSided ? 2 : 1;
			Allocate(7 * sides, 3 * sides);
			for (int side = 0; side < sides; side++)
			{
				int v = side * 7;
				SetTriangle(side * 3, v, v + 1, v + 2);
				SetQuad(side * 3 + 1, v + 3, v + 4, v + 5, v + 6);
			}
		}

		public override void Update()
		{
			float3 right = LabelRotation * float3.Right;
			float3 up = LabelRotation * float3.Up;
			float3 normal = LabelRotation * float3.Backward;
			float3 half = up * (Width * 0.5f);
			float3 end = LabelPoint + right * (LabelWidth * MathX.Clamp01(ExpandLerp));
			for (int side = 0; side < (DualSided ? 2 : 1); side++)
			{
				int v = side * 7;
				float3 n = side == 0 ? normal : -normal;
				SetVertex(v, TargetPoint, n, float2.Zero);
				SetVertex(v + 1, LabelPoint - half, n, new float2(0f, 0f));
				SetVertex(v + 2, LabelPoint + half, n, new float2(0f, 1f));
				SetVertex(v + 3, LabelPoint - half, n, new float2(0f, 0f));
				SetVertex(v + 4, LabelPoint + half, n, new float2(0f, 1f));
				SetVertex(v + 5, end + half, n, new float2(1f, 1f));
				SetVertex(v + 6, end - half, n, new float2(1f, 0f));
			}
			FixWinding();
		}
	}
}
