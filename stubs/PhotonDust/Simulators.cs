// Replacement for PhotonDust's simulator modules: moving particles by their velocity (with collisions
// against the world through a raycaster the engine gives) and turning them by their angular velocity.
using System;
using Elements.Core;

namespace PhotonDust;

/// <summary>
/// Casts the ray a particle travels in one step against the world; all values in the particle space.
/// </summary>
public interface IParticleCollisionRaycaster
{
	RayHit RaycastParticle(float3 origin, float3 direction, float distance);
}

/// <summary>
/// What a particle's ray hit: the point, the surface normal there and the distance along the ray.
/// </summary>
public readonly struct RayHit
{
	public static readonly RayHit NoHit = default;

	public readonly bool HasHit;

	public readonly float3 Point;

	public readonly float3 Normal;

	public readonly float Distance;

	public RayHit(in float3 point, in float3 normal, float distance)
	{
		HasHit = true;
		Point = point;
		Normal = normal;
		Distance = distance;
	}
}

/// <summary>
/// Moves the particles by their velocity. With a raycaster, a particle whose path hits something stops
/// there and bounces off (its velocity mirrored on the surface and scaled by CollisionBounceRatio), loses
/// CollisionLifetimeLossRatio of its lifetime, and may emit particles into another system.
/// </summary>
public class PositionSimulatorModule : ParticleModule
{
	private const float SURFACE_OFFSET = 0.0001f;

	public float CollisionLifetimeLossRatio;

	public float CollisionBounceRatio = 0.8f;

	public IParticleCollisionRaycaster CollisionRaycaster;

	public PositionSimulatorSubEmissionParameters CollisionSubEmission { get; } = new PositionSimulatorSubEmissionParameters();

	internal override ModuleStage Stage => ModuleStage.Integrate;

	internal override void Simulate(Span<Particle> particles, float deltaTime)
	{
		IParticleCollisionRaycaster raycaster = CollisionRaycaster;
		for (int i = 0; i < particles.Length; i++)
		{
			ref Particle p = ref particles[i];
			float3 move = p.velocity * deltaTime;
			float distance = move.Magnitude;
			if (raycaster == null || !(distance > 0f))
			{
				p.position += move;
				continue;
			}
			float3 direction = move / distance;
			RayHit hit = raycaster.RaycastParticle(p.position, direction, distance);
			if (!hit.HasHit)
			{
				p.position += move;
				continue;
			}
			float3 normal = hit.Normal.Normalized;
			p.velocity = (p.velocity - normal * (2f * MathX.Dot(p.velocity, normal))) * CollisionBounceRatio;
			p.position = hit.Point + normal * SURFACE_OFFSET;
			p.age += p.lifetime * CollisionLifetimeLossRatio;
			CollisionSubEmission.Emit(System, p.position, p.velocity, CollisionSubEmission.DrawCount(System.Random));
		}
	}
}

/// <summary>Turns the particles by their angular velocity.</summary>
public class RotationSimulatorModule : ParticleModule
{
	internal override ModuleStage Stage => ModuleStage.Integrate;

	internal override void Simulate(Span<Particle> particles, float deltaTime)
	{
		for (int i = 0; i < particles.Length; i++)
		{
			ref Particle p = ref particles[i];
			if (p.angularVelocity != float3.Zero)
			{
				p.rotation = (ParticleMath.Spin(p.angularVelocity, deltaTime) * p.rotation).Normalized;
			}
		}
	}
}
