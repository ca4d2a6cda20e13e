// Replacement for PhotonDust's ParticleTrailsModule: trails left behind by some of the particles, laid in
// their own space, each point fading out after the particle's trail lifetime.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace PhotonDust;

/// <summary>
/// A trail behind each followed particle: a point is laid whenever the particle has moved
/// MinVertexDistance from the last one, and the trail always reaches the particle while it lives. Points
/// are kept in the trail space (Transform takes particle space there), so the trail stays put when the
/// system moves.
/// </summary>
public class ParticleTrailsModule : TrailsModuleBase
{
	private struct TrailPoint
	{
		public float3 position;
		public double time;
		public float size;
		public color color;
	}

	private class Trail
	{
		public readonly List<TrailPoint> points = new List<TrailPoint>();
		public bool alive = true;
		public float lifetime;
		public TrailPoint head;
	}

	private readonly Dictionary<uint, Trail> _live = new Dictionary<uint, Trail>();

	private readonly List<Trail> _trails = new List<Trail>();

	public float MinVertexDistance = 0.2f;

	/// <summary>When false, a trail stays after its particle dies until its points fade.</summary>
	public bool TrailDiesWithParticle = true;

	public TrailParticleInheritance ParticleColorInheritance = TrailParticleInheritance.Current;

	public TrailParticleInheritance ParticleSizeInheritance = TrailParticleInheritance.Current;

	public UniformSizeMode SizeInheritanceMode = UniformSizeMode.Particle;

	/// <summary>From the particle space into the trail space.</summary>
	public float4x4 Transform = float4x4.Identity;

	internal override int FollowerCount => _live.Count;

	/// <summary>Drops every trail point laid so far; followed particles start new trails.</summary>
	public void ClearFollowers()
	{
		lock (_trails)
		{
			_trails.RemoveAll(t => !t.alive);
			foreach (Trail trail in _trails)
			{
				trail.points.Clear();
			}
		}
	}

	internal override void OnParticleBirth(ref Particle particle)
	{
		if (PickNewParticle())
		{
			Trail trail = new Trail { lifetime = particle.trailLifetime };
			lock (_trails)
			{
				_live.Add(particle.id, trail);
				_trails.Add(trail);
			}
		}
	}

	internal override void OnParticleDeath(ref Particle particle)
	{
		if (!_live.Remove(particle.id, out Trail trail))
		{
			return;
		}
		lock (_trails)
		{
			trail.alive = false;
			if (TrailDiesWithParticle)
			{
				_trails.Remove(trail);
			}
			else
			{
				// The last place the particle reached stays as the trail's end.
				trail.points.Add(trail.head);
			}
		}
	}

	internal override void Simulate(Span<Particle> particles, float deltaTime)
	{
		double now = System.Time;
		float4x4 transform = Transform;
		lock (_trails)
		{
			for (int i = 0; i < particles.Length; i++)
			{
				ref Particle p = ref particles[i];
				if (!_live.TryGetValue(p.id, out Trail trail))
				{
					continue;
				}
				TrailPoint head;
				head.position = transform.TransformPoint(p.position);
				head.time = now;
				head.size = p.trailWidth * (ParticleSizeInheritance == TrailParticleInheritance.None ? 1f : ParticleMath.UniformSize(p.size, SizeInheritanceMode));
				head.color = ParticleColorInheritance == TrailParticleInheritance.None ? p.trailColor : p.trailColor * p.color;
				trail.head = head;
				List<TrailPoint> points = trail.points;
				if (points.Count == 0 || (points[points.Count - 1].position - head.position).Magnitude >= MinVertexDistance)
				{
					points.Add(head);
				}
			}
			BeginTrails();
			for (int t = _trails.Count - 1; t >= 0; t--)
			{
				Trail trail = _trails[t];
				int expired = 0;
				while (expired < trail.points.Count && now - trail.points[expired].time > trail.lifetime)
				{
					expired++;
				}
				trail.points.RemoveRange(0, expired);
				if (!trail.alive && trail.points.Count == 0)
				{
					_trails.RemoveAt(t);
				}
			}
			foreach (Trail trail in _trails)
			{
				BeginTrail();
				foreach (TrailPoint point in trail.points)
				{
					AddPoint(point.position, Pick(ParticleColorInheritance, point.color, trail.head.color), Pick(ParticleSizeInheritance, point.size, trail.head.size));
				}
				if (trail.alive && trail.points.Count > 0 && trail.points[trail.points.Count - 1].time < now)
				{
					AddPoint(trail.head.position, trail.head.color, trail.head.size);
				}
				EndTrail();
			}
			EndTrails();
		}
	}

	/// <summary>A point keeps its own value, except that Current inheritance takes the particle's value now.</summary>
	private static T Pick<T>(TrailParticleInheritance inheritance, T point, T head) => inheritance == TrailParticleInheritance.Current ? head : point;
}
