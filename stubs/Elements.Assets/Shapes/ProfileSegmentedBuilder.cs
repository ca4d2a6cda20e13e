// Replacement for Elements.Assets' ProfileSegmentedBuilder: an outline swept along a path of segments.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// Sweeps an outline (corners in the segment's XY plane, its X to the segment's right) through
	/// the segments, each scaling it by its Scale. The outline is given, or made from a topology:
	/// Flat is an open line across from -1 to 1 (a ribbon), the others a closed circle of radius 1.
	/// </summary>
	public class ProfileSegmentedBuilder : SegmentedBuilder<ProfileSegment>
	{
		private readonly float2[] _profile;

		private readonly bool _closed;

		/// <summary>A closed outline through the given corners.</summary>
		public ProfileSegmentedBuilder(TriangleSubmesh submesh, IReadOnlyList<float2> profile, Ends ends = Ends.Closed, Shading shading = Shading.Flat) : base(submesh, profile.Count, ends, shading, false)
		{
			_profile = new float2[profile.Count];
			for (int i = 0; i < profile.Count; i++)
			{
				_profile[i] = profile[i];
			}
			_closed = true;
		}

		/// <summary>An outline of the given number of points, shaped by the topology.</summary>
		public ProfileSegmentedBuilder(TriangleSubmesh submesh, int points, Topology topology, Ends ends, Shading shading, bool dualSided) : base(submesh, points, ends, shading, dualSided)
		{
			_closed = topology != Topology.Flat;
			_profile = new float2[Points];
			for (int i = 0; i < Points; i++)
			{
				float angle = i * MathF.PI * 2f / Points;
				_profile[i] = _closed ? new float2(MathF.Cos(angle), MathF.Sin(angle)) : new float2(i * 2f / (Points - 1) - 1f, 0f);
			}
		}

		protected override bool ClosedProfile => _closed;

		// Straight lines between the corners, t running once along (or around) the outline.
		protected override float3 ProfilePoint(float t)
		{
			int spans = _closed ? _profile.Length : _profile.Length - 1;
			float f = t * spans;
			int i = Math.Clamp((int)f, 0, spans - 1);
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
