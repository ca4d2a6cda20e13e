// Replacement for Elements.Assets' StripBuilder: a flat strip swept along a path of straight segments.
using Elements.Core;

namespace Elements.Assets
{
	public class StripBuilder : SegmentedBuilder<StripSegment>
	{
		public StripBuilder(TriangleSubmesh submesh, int points, Ends ends = Ends.Open, Shading shading = Shading.Flat, bool dualSided = false) : base(submesh, points, ends, shading, dualSided)
		{
		}

		protected override bool ClosedProfile => false;

		protected override float3 ProfilePoint(float t) => new float3(t * 2f - 1f, 0f, 0f);

		protected override void CopySize(StripSegment from, StripSegment to) => to.Width = from.Width;
	}
}
