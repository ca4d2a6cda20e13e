// Replacement for PhotonDust's ParticleRibbonsModule and ribbon splitters: ribbons drawn through some of
// the particles in the order they were born, optionally woven into several strands and cut into pieces.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace PhotonDust;

/// <summary>
/// Ribbons through the followed particles (the ribbon points), in birth order. Points are dealt over
/// InterweavedRibbonCount strands (in turn, or at random when ShuffleInterweavedRibbons); a splitter
/// module in the same system cuts strands into separate ribbons. A point's width and color are its
/// follower values times those of the particle that begins its ribbon, and, when asked, times the
/// particle's own size and color.
/// </summary>
public class ParticleRibbonsModule : TrailsModuleBase
{
	private struct RibbonPoint
	{
		public int strand;
		public bool endsRibbon;
	}

	private readonly Dictionary<uint, RibbonPoint> _points = new Dictionary<uint, RibbonPoint>();

	private readonly List<(uint id, int index)> _order = new List<(uint id, int index)>();

	private int[] _strandLengths = Array.Empty<int>();

	private int[] _strandTargets = Array.Empty<int>();

	private int _nextStrand;

	public int InterweavedRibbonCount = 1;

	public bool UseParticleColor = true;

	public bool UseParticleSize = true;

	public bool ShuffleInterweavedRibbons;

	public UniformSizeMode SizeInheritanceMode = UniformSizeMode.Particle;

	internal override int FollowerCount => _points.Count;

	internal override void OnParticleBirth(ref Particle particle)
	{
		if (!PickNewParticle())
		{
			return;
		}
		int strands = Math.Max(1, InterweavedRibbonCount);
		if (_strandLengths.Length != strands)
		{
			_strandLengths = new int[strands];
			_strandTargets = new int[strands];
		}
		int strand = ShuffleInterweavedRibbons ? System.Random.Next(strands) : _nextStrand++ % strands;
		RibbonPoint point = new RibbonPoint { strand = strand };
		SequenceRibbonSplitter splitter = System.FindModule<SequenceRibbonSplitter>();
		if (splitter != null)
		{
			if (_strandTargets[strand] <= 0)
			{
				_strandTargets[strand] = splitter.DrawLength(System.Random);
			}
			if (++_strandLengths[strand] >= _strandTargets[strand])
			{
				point.endsRibbon = true;
				_strandLengths[strand] = 0;
				_strandTargets[strand] = 0;
			}
		}
		_points[particle.id] = point;
	}

	internal override void OnParticleDeath(ref Particle particle) => _points.Remove(particle.id);

	internal override void Simulate(Span<Particle> particles, float deltaTime)
	{
		_order.Clear();
		for (int i = 0; i < particles.Length; i++)
		{
			if (_points.ContainsKey(particles[i].id))
			{
				_order.Add((particles[i].id, i));
			}
		}
		// Birth order: ids grow with each particle born.
		_order.Sort((a, b) => a.id.CompareTo(b.id));
		TimeProximityRibbonSplitter timeSplitter = System.FindModule<TimeProximityRibbonSplitter>();
		BeginTrails();
		int strands = Math.Max(1, InterweavedRibbonCount);
		for (int strand = 0; strand < strands; strand++)
		{
			bool open = false;
			double lastBirth = 0;
			color ribbonColor = color.White;
			float ribbonWidth = 1f;
			bool endAfter = false;
			foreach ((uint id, int index) in _order)
			{
				ref Particle p = ref particles[index];
				RibbonPoint point = _points[p.id];
				if (point.strand % strands != strand)
				{
					continue;
				}
				if (open && (endAfter || (timeSplitter != null && timeSplitter.Splits(lastBirth, p.birthTime))))
				{
					EndTrail();
					open = false;
				}
				if (!open)
				{
					BeginTrail();
					open = true;
					ribbonColor = p.ribbonColor;
					ribbonWidth = p.ribbonWidth;
				}
				float size = UseParticleSize ? ParticleMath.UniformSize(p.size, SizeInheritanceMode) : 1f;
				color c = p.followerColor * ribbonColor;
				AddPoint(p.position, UseParticleColor ? c * p.color : c, p.followerWidth * ribbonWidth * size);
				lastBirth = p.birthTime;
				endAfter = point.endsRibbon;
			}
			if (open)
			{
				EndTrail();
			}
		}
		EndTrails();
	}
}

/// <summary>Cuts ribbons after a number of points drawn between MinSequenceCount and MaxSequenceCount.</summary>
public class SequenceRibbonSplitter : ParticleModule
{
	public int MinSequenceCount = 5;

	public int MaxSequenceCount = 10;

	internal override ModuleStage Stage => ModuleStage.Output;

	internal int DrawLength(Random random)
	{
		int min = Math.Min(MinSequenceCount, MaxSequenceCount);
		int max = Math.Max(MinSequenceCount, MaxSequenceCount);
		return Math.Max(1, random.Next(min, max + 1));
	}
}

/// <summary>Cuts ribbons by the birth times of their points, as Mode says.</summary>
public class TimeProximityRibbonSplitter : ParticleModule
{
	public float Interval = 0.25f;

	public TimeSplitMode Mode = TimeSplitMode.Period;

	internal override ModuleStage Stage => ModuleStage.Output;

	/// <summary>Whether a ribbon ends between points born at the two times.</summary>
	internal bool Splits(double previousBirth, double birth)
	{
		if (!(Interval > 0f))
		{
			return false;
		}
		return Mode == TimeSplitMode.Gap
			? birth - previousBirth > Interval
			: Math.Floor(previousBirth / Interval) != Math.Floor(birth / Interval);
	}
}
