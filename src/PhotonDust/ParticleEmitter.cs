/*
 * Components that configure emitters in a native particle system and decide how many particles
 * each one releases. The abstract base registers with the ParticleSystem that System points to and
 * registers again whenever that reference changes. It raises events when parameters change, when
 * the emitter is enabled or disabled, and when it is destroyed. ConsumeEmissionCount turns elapsed
 * world time times Rate, plus any pending bursts, into whole particle counts. The generic layer
 * allocates a native emitter of type E, and each concrete emitter copies its synced fields into
 * that emitter in target space through UpdateParameters.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using FenrefenEngine.ProtoFlux;
using PhotonDust;
using ProtoFlux.Core;
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

[Category(new string[] { "Rendering/Particle System/Emitters" })]
public abstract class ParticleEmitter : Component, IParticleSystemSubsystem, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public readonly SyncRef<ParticleSystem> System;

	public readonly Sync<float> Rate;

	public readonly Sync<float> BurstOnActivatedMin;

	public readonly Sync<float> BurstOnActivatedMax;

	public readonly Sync<bool> BurstOnStart;

	private ParticleSystem _registeredSystem;

	private double _lastEmissionTime;

	// Holds particles owed but not yet released, including fractions; bursts add to it too, so a
	// burst comes out on the next ConsumeEmissionCount call.
	private double _emissionAccumulator;

	// Local update index of the last burst, so two burst triggers in the same update (such as
	// enabling and activating together) add only one burst.
	private int _lastBurstUpdate;

	public abstract ParticleSubsystemBindingManager AllocateModule(ParticleSystemBindingManager systemManager);

	public virtual bool RequiresContinuousUpdates => false;

	public bool ShouldBeEmitting => Enabled && Slot.IsActive;

	public event Action<IParticleSystemSubsystem> ParametersUpdated;

	public event Action<IParticleSystemSubsystem> SubsystemDestroyed;

	public event Action<IParticleSystemSubsystem> ActiveStateChanged;

	// Moves the baseline to now so that time that has already passed never produces particles.
	public void ClearLastEmissionTime()
	{
		_lastEmissionTime = Time.WorldTime;
	}

	public int ConsumeEmissionCount()
	{
		// While not emitting, the baseline keeps moving forward and pending particles and bursts
		// are dropped, so re-enabling does not release a backlog.
		if (!ShouldBeEmitting)
		{
			ClearLastEmissionTime();
			_emissionAccumulator = 0.0;
			return 0;
		}
		double worldTime = Time.WorldTime;
		double elapsed = worldTime - _lastEmissionTime;
		_lastEmissionTime = worldTime;
		// Max keeps a negative rate or a backwards time step from draining the accumulator. For
		// example, Rate 10 over 0.25 of world time adds 2.5; with 0.3 carried over that makes 2.8,
		// so the call returns 2 and keeps 0.8.
		_emissionAccumulator += MathX.Max(0.0, elapsed * (double)Rate.Value);
		int particleCount = (int)_emissionAccumulator;
		_emissionAccumulator -= particleCount;
		return particleCount;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		// The default rate is 10 particles per unit of world time.
		Rate.Value = 10f;
		_lastEmissionTime = Time.WorldTime;
		// Any transform change raises ParametersUpdated so the bound native emitter gets a new
		// position. OnDispose removes this handler.
		Slot.WorldTransformChanged += OnWorldTransformChanged;
	}

	private void OnWorldTransformChanged(Slot slot)
	{
		this.ParametersUpdated?.Invoke(this);
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// Unregistering first keeps the emitter in at most one system, and resetting the baseline
		// stops the time before registration from being emitted all at once.
		if (System.Target != _registeredSystem)
		{
			Unregister();
			_registeredSystem = System.Target;
			_registeredSystem?.RegisterEmitter(this);
			_lastEmissionTime = Time.WorldTime;
		}
		// Raised on every change, even when the system has not changed.
		this.ParametersUpdated?.Invoke(this);
	}

	protected override void OnEnabled()
	{
		base.OnEnabled();
		this.ActiveStateChanged?.Invoke(this);
		// Enabling and activating both ask for a burst, and TriggerBurst removes the duplicate
		// within one update.
		TriggerBurst();
	}

	protected override void OnDisabled()
	{
		base.OnDisabled();
		this.ActiveStateChanged?.Invoke(this);
	}

	protected override void OnActivated()
	{
		base.OnActivated();
		TriggerBurst();
	}

	protected override void OnStart()
	{
		base.OnStart();
		// A start burst happens only if the emitter is already enabled and its slot is active.
		if (Enabled && Slot.IsActive && (bool)BurstOnStart)
		{
			TriggerBurst();
		}
	}

	private void TriggerBurst()
	{
		if (_lastBurstUpdate != Time.LocalUpdateIndex)
		{
			// Adds a random amount between the min and max fields, clamped at zero; any fraction
			// stays in the accumulator.
			_emissionAccumulator += MathX.Max(0f, RandomX.Range(BurstOnActivatedMin, BurstOnActivatedMax));
			_lastBurstUpdate = Time.LocalUpdateIndex;
		}
	}

	private void Unregister()
	{
		if (_registeredSystem != null)
		{
			_registeredSystem.UnregisterEmitter(this);
			_registeredSystem = null;
		}
	}

	protected override void OnDispose()
	{
		Slot.WorldTransformChanged -= OnWorldTransformChanged;
		// Listeners learn of the destruction before the emitter leaves its system.
		this.SubsystemDestroyed?.Invoke(this);
		Unregister();
		base.OnDispose();
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		if (control.CustomLoadData is LegacyPhotonDustLoader)
		{
			control.OnLoaded(this, delegate
			{
				// This runs in a post-load callback, so it overrides whatever value was loaded for
				// BurstOnStart.
				BurstOnStart.Value = true;
			});
		}
	}
}
public abstract class ParticleEmitter<E> : ParticleEmitter, IParticleSystemEmitter<E>, IParticleSystemSubsystem, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable where E : global::PhotonDust.ParticleEmitter, new()
{
	public abstract void UpdateParameters(E emitter, Slot targetSpace);

	public override ParticleSubsystemBindingManager AllocateModule(ParticleSystemBindingManager systemManager)
	{
		// Creates the native emitter inside the system's native object and binds it to this
		// component through a binding manager.
		E emitter = systemManager.NativeSystem.AddEmitter<E>();
		return new ParticleEmitterBindingManager<E>(systemManager, emitter, this);
	}
}
[OldTypeName("FenrefenEngine.PointEmitter", null)]
[OldTypeName("FenrefenEngine.LegacyPointEmitter", null)]
public class PointEmitter : ParticleEmitter<global::PhotonDust.PointEmitter>
{
	[Category(new string[] { "Hidden" })]
	public class LegacyDirectionConverter : FieldConverter<bool, float>
	{
		protected override float Convert(bool value)
		{
			// A legacy true becomes full weight 1 and false becomes 0.
			if (!value)
			{
				return 0f;
			}
			return 1f;
		}
	}

	public readonly Sync<float3> Direction;

	[Range(0f, 1f)]
	public readonly Sync<float> RandomDirectionWeight;

	public readonly Sync<colorX> Color;

	public override int Version => 1;

	protected override void OnAwake()
	{
		base.OnAwake();
		Direction.Value = float3.Forward;
		RandomDirectionWeight.Value = 1f;
		Color.Value = colorX.White;
	}

	public override void UpdateParameters(global::PhotonDust.PointEmitter emitter, Slot targetSpace)
	{
		// The slot's local position lives in its parent's space, so the parent converts it. The
		// direction is converted as a vector, so translation does not affect it.
		emitter.Position = Slot.Parent.LocalPointToSpace(Slot.LocalPosition, targetSpace);
		emitter.Direction = Slot.LocalVectorToSpace(Direction.Value, targetSpace);
		emitter.RandomDirectionWeight = RandomDirectionWeight;
		// The native emitter receives the color in the linear profile.
		emitter.Color = Color.Value.ToProfile(ColorProfile.Linear);
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		if (control.CustomLoadData is LegacyPhotonDustLoader)
		{
			// Reads the old boolean "RandomDirection" entry into RandomDirectionWeight through the
			// converter above.
			control.LoadConvert<bool, float, LegacyDirectionConverter>(RandomDirectionWeight, "RandomDirection", node);
		}
	}
}
[OldTypeName("FenrefenEngine.SkinnedMeshEmitter", null)]
[OldTypeName("FenrefenEngine.LegacySkinnedMeshEmitter", null)]
public class SkinnedMeshEmitter : MeshEmitterBase<global::PhotonDust.SkinnedMeshEmitter>
{
	public readonly SyncRef<SkinnedMeshRenderer> Skin;

	public override bool RequiresContinuousUpdates => true;

	public override void UpdateParameters(global::PhotonDust.SkinnedMeshEmitter emitter, Slot targetSpace)
	{
		base.UpdateParameters(emitter, targetSpace);
		SkinnedMeshRenderer skinnedMeshRenderer = Skin.Target;
		// A renderer that is not loaded counts as missing, which leaves emitter.Mesh null and the
		// arrays untouched.
		if (skinnedMeshRenderer != null && !skinnedMeshRenderer.IsLoaded)
		{
			skinnedMeshRenderer = null;
		}
		Mesh mesh = skinnedMeshRenderer?.Mesh.Asset;
		MeshX meshX = mesh?.Data;
		if (skinnedMeshRenderer != null)
		{
			int meshBlendshapeCount = skinnedMeshRenderer.MeshBlendshapeCount;
			// Resizes the arrays to exactly the blendshape and bone counts, then fills them in
			// place through spans.
			emitter.BlendshapeWeights = emitter.BlendshapeWeights.EnsureExactSize(meshBlendshapeCount);
			emitter.BoneTransforms = emitter.BoneTransforms.EnsureExactSize(skinnedMeshRenderer.Bones.Count);
			Span<float> blendshapeWeights = emitter.BlendshapeWeights.AsSpan();
			Span<float4x4> boneTransforms = emitter.BoneTransforms.AsSpan();
			skinnedMeshRenderer.GetBlendshapeWeights(blendshapeWeights);
			skinnedMeshRenderer.GetBoneTransforms(boneTransforms);
		}
		emitter.Mesh = meshX;
		UpdateUniformDistribution(emitter, mesh);
		// For a dynamic mesh the native emitter gets delegates that take and release a read lock
		// on it; Wait blocks until the lock is granted. For other meshes both delegates are
		// cleared.
		if (mesh != null && mesh.AssetType == AssetType.Dynamic)
		{
			emitter.MeshReadLockObtain = delegate
			{
				mesh.RequestReadLock(emitter).Wait();
			};
			emitter.MeshReadLockRelease = delegate
			{
				mesh.ReleaseReadLock(emitter);
			};
		}
		else
		{
			emitter.MeshReadLockObtain = null;
			emitter.MeshReadLockRelease = null;
		}
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Data saved at type version 0 gets its UV Y flipped once loading finishes.
		if (control.GetTypeVersion(GetType()) == 0)
		{
			control.OnLoaded(this, InvertUV_Y);
		}
	}
}
[OldTypeName("FenrefenEngine.SphereEmitter", null)]
[OldTypeName("FenrefenEngine.LegacySphereEmitter", null)]
public class SphereEmitter : TransformableEmitter<global::PhotonDust.SphereEmitter>
{
	[Category(new string[] { "Hidden" })]
	public class LegacyDirectionConverter : FieldConverter<bool, SphereEmitterDirection>
	{
		protected override SphereEmitterDirection Convert(bool value)
		{
			// A legacy false maps to RANDOM_DIR and true maps to RADIAL_INVERSE_DIR.
			if (!value)
			{
				return SphereEmitterDirection.RANDOM_DIR;
			}
			return SphereEmitterDirection.RADIAL_INVERSE_DIR;
		}
	}

	[Category(new string[] { "Hidden" })]
	public class LegacyTransformConverter : Component
	{
		public readonly FieldDrive<float3x3> Transform;

		public readonly SyncRef<SphereEmitter> Emitter;

		// On each update, drives DirectionPostTransform from the emitter's rotation relative to
		// the system's target space, but only in RANDOM_DIR mode; other modes get the identity. It
		// does nothing without a system or a valid drive link.
		protected override void OnCommonUpdate()
		{
			base.OnCommonUpdate();
			SphereEmitter target = Emitter.Target;
			ParticleSystem particleSystem = target?.System.Target;
			if (particleSystem != null && Transform.IsLinkValid)
			{
				if (target.DirectionMode.Value == SphereEmitterDirection.RANDOM_DIR)
				{
					float4x4 localToSpaceMatrix = particleSystem.TargetSpace.GetLocalToSpaceMatrix(Emitter.Target.Slot);
					// Keeps only the rotation of the matrix and drops its translation and scale.
					floatQ rotation = localToSpaceMatrix.DecomposedRotation;
					Transform.Target.Value = float3x3.Rotation(ref rotation);
				}
				else
				{
					Transform.Target.Value = float3x3.Identity;
				}
			}
		}
	}

	public readonly Sync<float> Radius;

	public readonly Sync<bool> EmitFromShell;

	public readonly Sync<SphereEmitterDirection> DirectionMode;

	[OldName("RandomDirection")]
	[Range(0f, 1f)]
	public readonly Sync<float> RandomDirectionWeight;

	public readonly Sync<float3> ForcedDirection;

	public readonly Sync<DirectionTransformMode> DirectionTransformMode;

	public readonly Sync<float3> DirectionReferencePoint;

	public readonly Sync<float3x3> DirectionPostTransform;

	public override int Version => 1;

	protected override void OnAwake()
	{
		base.OnAwake();
		Radius.Value = 0.1f;
		DirectionMode.Value = SphereEmitterDirection.RANDOM_DIR;
		ForcedDirection.Value = float3.Forward;
		DirectionTransformMode.Value = global::PhotonDust.DirectionTransformMode.DIRECTION;
		DirectionPostTransform.Value = float3x3.Identity;
	}

	public override void UpdateParameters(global::PhotonDust.SphereEmitter emitter, Slot targetSpace)
	{
		base.UpdateParameters(emitter, targetSpace);
		emitter.Radius = Radius;
		emitter.EmitFromShell = EmitFromShell;
		emitter.RandomDirectionWeight = RandomDirectionWeight;
		emitter.DirectionMode = DirectionMode;
		emitter.ForcedDirection = ForcedDirection;
		emitter.DirectionTransformMode = DirectionTransformMode;
		emitter.DirectionReferencePoint = DirectionReferencePoint;
		emitter.DirectionPostTransform = DirectionPostTransform.Value;
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		if (control.CustomLoadData is LegacyPhotonDustLoader)
		{
			// Converts the old boolean "ForceDirection" entry into DirectionMode.
			control.LoadConvert<bool, SphereEmitterDirection, LegacyDirectionConverter>(DirectionMode, "ForceDirection", node);
			control.OnLoaded(this, delegate
			{
				// After loading, switches to POST mode and attaches a converter component that
				// keeps driving DirectionPostTransform.
				DirectionTransformMode.Value = global::PhotonDust.DirectionTransformMode.POST;
				LegacyTransformConverter legacyTransformConverter = Slot.AttachComponent<LegacyTransformConverter>();
				legacyTransformConverter.Emitter.Target = this;
				legacyTransformConverter.Transform.Target = DirectionPostTransform;
			});
		}
	}
}
public abstract class TransformableEmitter<E> : ParticleEmitter<E> where E : global::PhotonDust.TransformableEmitter, new()
{
	public override void UpdateParameters(E emitter, Slot targetSpace)
	{
		// The native emitter gets the slot's full local-to-target-space matrix, covering position,
		// rotation and scale.
		emitter.TRS = Slot.GetLocalToSpaceMatrix(targetSpace);
	}
}
