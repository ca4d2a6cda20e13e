// Replacement for PhotonDust's ParticleSystem: the simulation the engine's particle system component drives.
// It emits particles from its emitters, runs its modules over them step by step and writes the result into
// the render buffers the engine uploads (positions, rotations, sizes, colors and sheet frame indexes).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elements.Assets;
using Elements.Core;

namespace PhotonDust;

/// <summary>
/// One particle simulation. Modules and emitters are added through AddModule and AddEmitter and set up
/// through their fields; Simulate advances it. Everything that changes the particles runs under one lock,
/// so Simulate may run on another thread than the one that adds and removes modules.
/// </summary>
public class ParticleSystem
{
	private const int POSITION_BYTES = 12;
	private const int ROTATION_BYTES = 16;
	private const int SIZE_BYTES = 12;
	private const int COLOR_BYTES = 16;
	private const int FRAME_BYTES = 2;

	private readonly object _lock = new object();

	private readonly IBackingBufferAllocator _allocator;

	internal IBackingBufferAllocator Allocator => _allocator;

	private readonly List<ParticleModule> _modules = new List<ParticleModule>();

	private readonly List<ParticleEmitter> _emitters = new List<ParticleEmitter>();

	private readonly ConcurrentQueue<SubEmission> _subEmissions = new ConcurrentQueue<SubEmission>();

	private ParticleModule[] _sortedModules = Array.Empty<ParticleModule>();

	private bool _modulesDirty;

	private Particle[] _particles = new Particle[64];

	private int _count;

	private uint _nextId;

	private IBackingMemoryBuffer _renderBuffer;

	private int _renderCapacity;

	private bool _disposed;

	internal Random Random { get; }

	/// <summary>Seconds simulated so far.</summary>
	internal double Time { get; private set; }

	/// <summary>Live particles after the last step.</summary>
	public int ParticleCount { get; private set; }

	/// <summary>Columns and rows of the texture sheet the frame indexes refer to.</summary>
	public int2 FrameGridSize { get; internal set; } = int2.One;

	public ScaleMultiplierMode ScaleMode { get; set; }

	/// <summary>What the particle sizes are multiplied by, as ScaleMode says.</summary>
	public float3 ScaleMultiplier { get; set; } = float3.One;

	/// <summary>The render buffer; null until the first particle is written.</summary>
	public IBackingMemoryBuffer RawData => _renderBuffer;

	public int PositionsOffset => 0;

	public int RotationsOffset => PositionsOffset + Align(_renderCapacity * POSITION_BYTES);

	public int SizesOffset => RotationsOffset + Align(_renderCapacity * ROTATION_BYTES);

	public int ColorsOffset => SizesOffset + Align(_renderCapacity * SIZE_BYTES);

	public int FrameIndexesOffset => ColorsOffset + Align(_renderCapacity * COLOR_BYTES);

	public Span<float3> RenderPositions => RenderSpan<float3>(PositionsOffset, POSITION_BYTES);

	public Span<floatQ> RenderRotations => RenderSpan<floatQ>(RotationsOffset, ROTATION_BYTES);

	public Span<float3> RenderSizes => RenderSpan<float3>(SizesOffset, SIZE_BYTES);

	public Span<color> RenderColors => RenderSpan<color>(ColorsOffset, COLOR_BYTES);

	public Span<ushort> RenderFrameIndexes => RenderSpan<ushort>(FrameIndexesOffset, FRAME_BYTES);

	/// <param name="seed">Seed of the system's random numbers.</param>
	/// <param name="allocator">Gives the render buffers; without one they are managed arrays.</param>
	public ParticleSystem(int seed, IBackingBufferAllocator allocator)
	{
		Random = new Random(seed);
		_allocator = allocator;
	}

	public M AddModule<M>() where M : ParticleModule, new()
	{
		M module = new M();
		lock (_lock)
		{
			module.System = this;
			_modules.Add(module);
			_modulesDirty = true;
		}
		return module;
	}

	public void RemoveModule(ParticleModule module)
	{
		lock (_lock)
		{
			if (_modules.Remove(module))
			{
				_modulesDirty = true;
				module.OnRemoved();
				module.System = null;
			}
		}
	}

	public E AddEmitter<E>() where E : ParticleEmitter, new()
	{
		E emitter = new E();
		lock (_lock)
		{
			_emitters.Add(emitter);
		}
		return emitter;
	}

	public void RemoveEmitter(ParticleEmitter emitter)
	{
		lock (_lock)
		{
			_emitters.Remove(emitter);
		}
	}

	internal void MarkModulesDirty() => _modulesDirty = true;

	/// <summary>The first module of the given type, or null.</summary>
	internal M FindModule<M>() where M : ParticleModule
	{
		foreach (ParticleModule module in _sortedModules)
		{
			if (module is M found)
			{
				return found;
			}
		}
		return null;
	}

	/// <summary>
	/// Queues particles to be born in this system at its next step (sub emission from another system,
	/// or from this one). Safe from any thread.
	/// </summary>
	internal void QueueSubEmission(in SubEmission emission) => _subEmissions.Enqueue(emission);

	/// <summary>
	/// Advances the simulation by deltaTime seconds: new particles are emitted and initialized, forces
	/// and integration move them, the ones past their lifetime die, the appearance modules work out their
	/// color, size, rotation and frame, the follower modules update, and the render buffers are written.
	/// </summary>
	public void Simulate(float deltaTime)
	{
		lock (_lock)
		{
			if (_disposed)
			{
				return;
			}
			float dt = float.IsFinite(deltaTime) && deltaTime > 0f ? deltaTime : 0f;
			Time += dt;
			SortModules();
			FrameGridSize = int2.One;

			EmitFromEmitters();
			EmitQueued();

			RunStage(ModuleStage.Force, dt);
			RunStage(ModuleStage.Integrate, dt);

			for (int i = 0; i < _count; i++)
			{
				_particles[i].age += dt;
			}
			RemoveDead();

			for (int i = 0; i < _count; i++)
			{
				ResetAppearance(ref _particles[i]);
			}
			RunStage(ModuleStage.Appearance, dt);
			RunStage(ModuleStage.Output, dt);

			WriteRenderBuffers();
			ParticleCount = _count;
		}
	}

	/// <summary>
	/// Disposes the render buffers once no step is running; the system simulates nothing afterwards.
	/// </summary>
	public void ThreadSafeDispose()
	{
		lock (_lock)
		{
			if (_disposed)
			{
				return;
			}
			_disposed = true;
			foreach (ParticleModule module in _modules)
			{
				module.OnRemoved();
			}
			_renderBuffer?.Dispose();
			_renderBuffer = null;
			_renderCapacity = 0;
			_count = 0;
			ParticleCount = 0;
		}
	}

	private void SortModules()
	{
		if (!_modulesDirty)
		{
			return;
		}
		_modulesDirty = false;
		ParticleModule[] sorted = _modules.ToArray();
		// A stable order: by stage, then by the position the engine gave each module.
		int[] keys = new int[sorted.Length];
		for (int i = 0; i < sorted.Length; i++)
		{
			keys[i] = i;
		}
		Array.Sort(keys, (a, b) =>
		{
			int c = sorted[a].Stage.CompareTo(sorted[b].Stage);
			if (c == 0)
			{
				c = sorted[a].OrderOffset.CompareTo(sorted[b].OrderOffset);
			}
			return c != 0 ? c : a.CompareTo(b);
		});
		_sortedModules = new ParticleModule[sorted.Length];
		for (int i = 0; i < keys.Length; i++)
		{
			_sortedModules[i] = sorted[keys[i]];
		}
	}

	private void RunStage(ModuleStage stage, float dt)
	{
		foreach (ParticleModule module in _sortedModules)
		{
			if (module.Stage == stage)
			{
				module.Simulate(_particles.AsSpan(0, _count), dt);
			}
		}
	}

	private void EmitFromEmitters()
	{
		foreach (ParticleEmitter emitter in _emitters)
		{
			int count = emitter.WantsToEmitCount;
			emitter.WantsToEmitCount = 0;
			if (count <= 0)
			{
				continue;
			}
			emitter.BeginEmission();
			try
			{
				for (int i = 0; i < count; i++)
				{
					ref Particle particle = ref NewParticle();
					color tint = color.White;
					if (!emitter.Emit(ref particle, this, ref tint))
					{
						// Nothing to emit from (a mesh emitter without a mesh): the particle is dropped.
						_count--;
						break;
					}
					InitializeParticle(ref particle, tint, float3.Zero);
				}
			}
			finally
			{
				emitter.EndEmission();
			}
		}
	}

	private void EmitQueued()
	{
		while (_subEmissions.TryDequeue(out SubEmission emission))
		{
			ref Particle particle = ref NewParticle();
			particle.position = emission.position;
			particle.velocity = emission.direction;
			InitializeParticle(ref particle, color.White, emission.inheritedVelocity);
		}
	}

	private ref Particle NewParticle()
	{
		if (_count == _particles.Length)
		{
			Array.Resize(ref _particles, _particles.Length * 2);
		}
		ref Particle p = ref _particles[_count++];
		p = default;
		p.id = _nextId++;
		p.birthTime = Time;
		p.random = Random.NextSingle();
		// What a particle has when no initializer says otherwise.
		p.lifetime = 5f;
		p.velocity = float3.Forward;
		p.rotation = floatQ.Identity;
		p.startSize = new float3(0.1f);
		p.startColor = color.White;
		p.trailLifetime = 1f;
		p.trailWidth = 1f;
		p.trailColor = color.White;
		p.ribbonWidth = 1f;
		p.ribbonColor = color.White;
		p.followerWidth = 1f;
		p.followerColor = color.White;
		return ref p;
	}

	private void InitializeParticle(ref Particle particle, color tint, float3 inheritedVelocity)
	{
		foreach (ParticleModule module in _sortedModules)
		{
			if (module.Stage == ModuleStage.Initialize)
			{
				module.InitializeParticle(ref particle);
			}
		}
		particle.velocity += inheritedVelocity;
		particle.startColor *= tint;
		if (ScaleMode == ScaleMultiplierMode.MultiplyFromBase)
		{
			particle.startSize *= ScaleMultiplier;
		}
		ResetAppearance(ref particle);
		foreach (ParticleModule module in _sortedModules)
		{
			module.OnParticleBirth(ref particle);
		}
	}

	private static void ResetAppearance(ref Particle p)
	{
		p.size = p.startSize;
		p.color = p.startColor;
		p.renderRotation = p.rotation;
		p.pivot = float3.Zero;
		p.frame = 0;
	}

	private void RemoveDead()
	{
		int i = 0;
		while (i < _count)
		{
			ref Particle p = ref _particles[i];
			if (p.age < p.lifetime)
			{
				i++;
				continue;
			}
			foreach (ParticleModule module in _sortedModules)
			{
				module.OnParticleDeath(ref p);
			}
			_particles[i] = _particles[--_count];
		}
	}

	private void WriteRenderBuffers()
	{
		if (_count > _renderCapacity)
		{
			int capacity = Math.Max(64, _renderCapacity);
			while (capacity < _count)
			{
				capacity *= 2;
			}
			_renderBuffer?.Dispose();
			_renderCapacity = capacity;
			int bytes = FrameIndexesOffset + Align(capacity * FRAME_BYTES);
			_renderBuffer = ManagedMemoryBuffer.Allocate(bytes, _allocator);
		}
		if (_renderBuffer == null)
		{
			return;
		}
		Span<float3> positions = RenderPositions;
		Span<floatQ> rotations = RenderRotations;
		Span<float3> sizes = RenderSizes;
		Span<color> colors = RenderColors;
		Span<ushort> frames = RenderFrameIndexes;
		bool multiply = ScaleMode == ScaleMultiplierMode.Multiply;
		bool pivots = FindModule<PivotModule>() != null;
		for (int i = 0; i < _count; i++)
		{
			ref Particle p = ref _particles[i];
			float3 size = multiply ? p.size * ScaleMultiplier : p.size;
			positions[i] = pivots ? p.position + p.renderRotation * (p.pivot * size) : p.position;
			rotations[i] = p.renderRotation;
			sizes[i] = size;
			colors[i] = p.color;
			frames[i] = p.frame;
		}
	}

	private Span<T> RenderSpan<T>(int offset, int elementBytes) where T : unmanaged
	{
		if (_renderBuffer == null)
		{
			return Span<T>.Empty;
		}
		return MemoryMarshal.Cast<byte, T>(_renderBuffer.RawData.Slice(offset, _renderCapacity * elementBytes));
	}

	private static int Align(int bytes) => (bytes + 15) & ~15;
}

/// <summary>
/// Particles one system asks another to emit: where, which way, and the velocity they take over.
/// </summary>
internal struct SubEmission
{
	public float3 position;

	public float3 direction;

	public float3 inheritedVelocity;
}
