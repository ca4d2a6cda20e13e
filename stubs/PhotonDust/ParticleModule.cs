// Replacement for PhotonDust's ParticleModule: the base of every piece of particle behaviour (initializers,
// forces, simulators, appearance and follower modules) a particle system runs.
using System;

namespace PhotonDust;

/// <summary>
/// When in a step a module runs. Modules of one stage run in the order of their OrderOffset.
/// </summary>
internal enum ModuleStage
{
	/// <summary>Once for each new particle, after its emitter placed it.</summary>
	Initialize,
	/// <summary>Changes velocities.</summary>
	Force,
	/// <summary>Moves and turns the particles by their velocities.</summary>
	Integrate,
	/// <summary>Works out color, size, rendered rotation and sheet frame from the start values.</summary>
	Appearance,
	/// <summary>Reads the finished particles (followers, lights, sub emission over lifetime).</summary>
	Output
}

public abstract class ParticleModule
{
	private int _orderOffset;

	internal ParticleSystem System;

	/// <summary>Position of the module among the modules of its stage.</summary>
	public int OrderOffset
	{
		get => _orderOffset;
		set
		{
			if (_orderOffset != value)
			{
				_orderOffset = value;
				System?.MarkModulesDirty();
			}
		}
	}

	internal abstract ModuleStage Stage { get; }

	internal virtual void InitializeParticle(ref Particle particle)
	{
	}

	internal virtual void Simulate(Span<Particle> particles, float deltaTime)
	{
	}

	internal virtual void OnParticleBirth(ref Particle particle)
	{
	}

	internal virtual void OnParticleDeath(ref Particle particle)
	{
	}

	/// <summary>Called when the module leaves its system or the system is disposed.</summary>
	internal virtual void OnRemoved()
	{
	}
}

/// <summary>
/// A module that sets values of new particles.
/// </summary>
public abstract class ParticleInitializerModule : ParticleModule
{
	internal override ModuleStage Stage => ModuleStage.Initialize;
}

/// <summary>
/// A module that changes the velocities of the particles every step.
/// </summary>
public abstract class ParticleForceModule : ParticleModule
{
	internal override ModuleStage Stage => ModuleStage.Force;

	internal override void Simulate(Span<Particle> particles, float deltaTime)
	{
		for (int i = 0; i < particles.Length; i++)
		{
			Apply(ref particles[i], deltaTime);
		}
	}

	internal abstract void Apply(ref Particle particle, float deltaTime);
}

/// <summary>
/// A module that works out how the particles look every step.
/// </summary>
public abstract class ParticleAppearanceModule : ParticleModule
{
	internal override ModuleStage Stage => ModuleStage.Appearance;

	internal override void Simulate(Span<Particle> particles, float deltaTime)
	{
		for (int i = 0; i < particles.Length; i++)
		{
			Apply(ref particles[i]);
		}
	}

	internal abstract void Apply(ref Particle particle);
}
