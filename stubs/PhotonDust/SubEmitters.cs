// Replacement for PhotonDust's sub emission: particles of one system giving birth to particles in another
// system (or the same one) when they are born, die, collide, or all through their life.
using System;
using Elements.Core;

namespace PhotonDust;

/// <summary>
/// Where sub emitted particles go and what they take over from the particle that emits them.
/// </summary>
public class SubEmissionParameters
{
	/// <summary>The system the particles are born in; nothing is emitted without one.</summary>
	public ParticleSystem Target;

	/// <summary>From the emitting system's particle space into the target's.</summary>
	public float4x4 Transform = float4x4.Identity;

	/// <summary>Share of the emitting particle's velocity the new particles start with, on top of their own.</summary>
	public float InheritVelocity;

	/// <summary>Which way a new particle starts, before the target's initializers set its speed.</summary>
	internal virtual float3 PickDirection(Random random, in float3 parentVelocity) => random.UnitVector();

	internal void Emit(ParticleSystem source, in float3 position, in float3 velocity, int count)
	{
		ParticleSystem target = Target;
		if (target == null || count <= 0)
		{
			return;
		}
		float4x4 transform = Transform;
		SubEmission emission = default;
		emission.position = transform.TransformPoint(position);
		emission.inheritedVelocity = transform.TransformDirection(velocity * InheritVelocity);
		for (int i = 0; i < count; i++)
		{
			emission.direction = transform.TransformDirection(PickDirection(source.Random, velocity)).Normalized;
			target.QueueSubEmission(emission);
		}
	}
}

/// <summary>
/// Sub emission whose particles start along Direction, blended toward a random direction by
/// RandomDirectionWeight; with DirectionFromVelocity, Direction is replaced by the emitting particle's
/// direction of travel.
/// </summary>
public class SubEmissionParametersWithDirection : SubEmissionParameters
{
	public float3 Direction = float3.Up;

	public float RandomDirectionWeight = 1f;

	public bool DirectionFromVelocity;

	internal override float3 PickDirection(Random random, in float3 parentVelocity)
	{
		float3 direction = DirectionFromVelocity ? parentVelocity : Direction;
		return random.BlendRandom(direction, RandomDirectionWeight);
	}
}

/// <summary>
/// Sub emission on collision: EmitMin to EmitMax particles leave along the bounce direction, blended toward
/// a random one by RandomDirectionWeight.
/// </summary>
public class PositionSimulatorSubEmissionParameters : SubEmissionParameters
{
	public int EmitMin;

	public int EmitMax;

	public float RandomDirectionWeight = 1f;

	internal int DrawCount(Random random) => EmitMax <= EmitMin ? EmitMin : random.Next(EmitMin, EmitMax + 1);

	internal override float3 PickDirection(Random random, in float3 parentVelocity) => random.BlendRandom(parentVelocity, RandomDirectionWeight);
}

/// <summary>Emits EmitMin to EmitMax particles where each particle is born.</summary>
public class ParticleBirthSubEmitter : ParticleModule
{
	public int EmitMin = 1;

	public int EmitMax = 5;

	public SubEmissionParametersWithDirection Parameters { get; } = new SubEmissionParametersWithDirection();

	internal override ModuleStage Stage => ModuleStage.Output;

	internal override void OnParticleBirth(ref Particle particle)
	{
		int count = EmitMax <= EmitMin ? EmitMin : System.Random.Next(EmitMin, EmitMax + 1);
		Parameters.Emit(System, particle.position, particle.velocity, count);
	}
}

/// <summary>Emits EmitMin to EmitMax particles where each particle dies.</summary>
public class ParticleDeathSubEmitter : ParticleModule
{
	public int EmitMin = 1;

	public int EmitMax = 5;

	public SubEmissionParametersWithDirection Parameters { get; } = new SubEmissionParametersWithDirection();

	internal override ModuleStage Stage => ModuleStage.Output;

	internal override void OnParticleDeath(ref Particle particle)
	{
		int count = EmitMax <= EmitMin ? EmitMin : System.Random.Next(EmitMin, EmitMax + 1);
		Parameters.Emit(System, particle.position, particle.velocity, count);
	}
}

/// <summary>Each living particle emits Rate particles a second where it is.</summary>
public class ParticleLifetimeSubEmitter : ParticleModule
{
	public float Rate = 10f;

	public SubEmissionParametersWithDirection Parameters { get; } = new SubEmissionParametersWithDirection();

	internal override ModuleStage Stage => ModuleStage.Output;

	internal override void Simulate(Span<Particle> particles, float deltaTime)
	{
		float expected = Rate * deltaTime;
		for (int i = 0; i < particles.Length; i++)
		{
			ref Particle p = ref particles[i];
			Parameters.Emit(System, p.position, p.velocity, System.Random.Count(expected));
		}
	}
}
