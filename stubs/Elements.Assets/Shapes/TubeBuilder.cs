// Replacement for Elements.Assets' TubeBuilder: a tube swept along a path of circular segments.
using System;
using Elements.Core;

namespace Elements.Assets
{
	public class TubeBuilder : SegmentedBuilder<TubeSegment>
	{
		/// <summary>
		/// When set, segments with no radius, or at the same position as the one before, are
		/// skipped, so a path that stopped short doesn't leave collapsed quads.
		/// </summary>
		public bool SuppressAborted { get; }

		public TubeBuilder(TriangleSubmesh submesh, int points, Ends ends = Ends.Open, Shading shading = Shading.Smooth, bool suppressAborted = true) : base(submesh, points, ends, shading, false)
		{
			SuppressAborted = suppressAborted;
		}

		protected override bool ClosedProfile => true;

		protected override float3 ProfilePoint(float t)
		{
			float angle = t * MathF.PI * 2f;
			return new float3(MathF.Cos(angle), MathF.Sin(angle), 0f);
		}

		protected override void CopySize(TubeSegment from, TubeSegment to) => to.Radius = from.Radius;

		protected override int SegmentCountInternal
		{
			get
			{
				if (!SuppressAborted)
				{
					return base.SegmentCountInternal;
				}
				int count = 0;
				for (int i = 0; i < base.SegmentCountInternal; i++)
				{
					if (!IsAborted(i))
					{
						count++;
					}
				}
				return count;
			}
		}

		private bool IsAborted(int index)
		{
			TubeSegment segment = this[index];
			return segment.Radius <= 0f || (index > 0 && segment.Position == this[index - 1].Position);
		}

		protected override Segment GetSegment(int index)
		{
			if (!SuppressAborted)
			{
				return base.GetSegment(index);
			}
			for (int i = 0; i < base.SegmentCountInternal; i++)
			{
				if (!IsAborted(i) && index-- == 0)
				{
					return this[i];
				}
			}
			throw new ArgumentOutOfRangeException(nameof(index));
		}
	}
}
