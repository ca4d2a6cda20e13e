// Replacement for Elements.Assets' BevelStripe: a beveled stripe of a MeshX with slanted ends.
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A Width by Height stripe centered on its position whose ends lean by their slant angles (in
	/// degrees from upright, leaning right going up): the top edge starts LeftSlantOffset further
	/// right and the bottom edge ends RightSlantOffset further left.
	/// </summary>
	public class BevelStripe : BevelShape
	{
		public float Width;

		public float Height;

		public float LeftSlantAngle;

		public float RightSlantAngle;

		public BevelStripe(TriangleSubmesh submesh) : base(submesh)
		{
		}

		/// <summary>How far a slanted end leans over the height: 45 degrees leans by the height.</summary>
		public static float CalculateSlantOffset(float angle, float height) => height * MathX.Tan(angle * MathX.Deg2Rad);

		protected override void BuildOutline(List<float2> points)
		{
			float x = Width * 0.5f, y = Height * 0.5f;
			points.Add(new float2(-x, -y));
			points.Add(new float2(x - CalculateSlantOffset(RightSlantAngle, Height), -y));
			points.Add(new float2(x, y));
			points.Add(new float2(-x + CalculateSlantOffset(LeftSlantAngle, Height), y));
		}
	}
}
