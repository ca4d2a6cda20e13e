// Replacement for Elements.Assets' BevelPlane: a beveled panel of a MeshX with two cut corners.
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A Width by Height panel centered on its position, whose top left and bottom right corners
	/// are cut off at 45 degrees by TopLeftCut and BottomRightCut.
	/// </summary>
	public class BevelPlane : BevelShape
	{
		public float Width;

		public float Height;

		public float TopLeftCut;

		public float BottomRightCut;

		public BevelPlane(TriangleSubmesh submesh) : base(submesh)
		{
		}

		protected override void BuildOutline(List<float2> points)
		{
			float x = Width * 0.5f, y = Height * 0.5f;
			points.Add(new float2(-x, -y));
			points.Add(new float2(x - BottomRightCut, -y));
			points.Add(new float2(x, -y + BottomRightCut));
			points.Add(new float2(x, y));
			points.Add(new float2(-x + TopLeftCut, y));
			points.Add(new float2(-x, y - TopLeftCut));
		}
	}
}
