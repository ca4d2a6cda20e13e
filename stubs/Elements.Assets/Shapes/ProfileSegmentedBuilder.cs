// Replacement for Elements.Assets' ProfileSegmentedBuilder: a closed outline swept along a path of segments.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// Sweeps a closed outline (corners in the segment's XY plane, its X to the segment's right)
	/// through the segments, each scaling it by its Scale.
	/// </summary>
	public class ProfileSegmentedBuilder : SegmentedBuilder<ProfileSegment>
	{
		private readonly float2[] _profile;

		public ProfileSegmentedBuilder(TriangleSubmesh submesh, IReadOnlyList<float2> profile, Ends ends = Ends.Closed, Shading shading = Shading.Flat) : base(submesh, profile.Count, ends, shading, false)
		{
			_profile = new float2[profile.Count];
			for (int i = 0; i < profile.Count; i++)
			{
				_profile[i] = profile[i];
			}
		}

		protected override bool ClosedProfile => true;

		// Straight lines between the corners, t running once around.
		protected override float3 ProfilePoint(float t)
		{
			float f = t * _profile.Length;
			int i = Math.Min((int)f, _profile.Length - 1);
			float2 p = MathX.Lerp(_profile[i], _profile[(i + 1) % _profile.Length], f - i);
			return new float3(p.x, p.y, 0f);
		}

		protected override void CopySize(ProfileSegment from, ProfileSegment to) => to.Scale = from.Scale;
	}

	/// <summary>A cross-section of a profile sweep, scaled by Scale.</summary>
	public class ProfileSegment : Segment
	{
		public float Scale = 1f;

		internal override float Size => Scale;
	}
}
