using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// A particle simulation in the world: its style lists the modules (initializers, forces,
/// appearance, renderers), the emitters that point at it give the particles, and every update
/// steps the native simulation by the world's delta time and hands the result to the renderers.
/// Particles live in TargetSpace: the simulation space, or the system's own slot when it is unset.
/// </summary>
[Category("Rendering/Particle System")]
public class ParticleSystem : Component
{
	public readonly SyncRef<ParticleStyle> Style;

	public readonly RootSpace SimulationSpace;

	private readonly List<ParticleEmitter> _emitters = new List<ParticleEmitter>();

	private ParticleStyle _subscribedStyle;

	private IParticleRenderer _renderer;

	private Slot _rendererSlot;

	private bool _renderersActive = true;

	/// <summary>The binding to the native simulation; null until the system starts and after it is disposed.</summary>
	public ParticleSystemBindingManager Manager { get; private set; }

	public IEnumerable<ParticleEmitter> ActiveEmitters => _emitters;

	public Slot TargetSpace => SimulationSpace.Space ?? Slot;

	public bool ShouldBeActive => Enabled && Slot.IsActive;

	protected override void OnAwake()
	{
		base.OnAwake();
		SimulationSpace.Default.Value = RootSpace.DefaultSpace.Null;
	}

	protected override void OnStart()
	{
		base.OnStart();
		Manager = new ParticleSystemBindingManager(this);
	}

	/// <summary>Called by an emitter whose System points here.</summary>
	public void RegisterEmitter(ParticleEmitter emitter)
	{
		_emitters.Add(emitter);
		Manager?.MarkEmitterMappingDirty();
	}

	public void UnregisterEmitter(ParticleEmitter emitter)
	{
		_emitters.Remove(emitter);
		Manager?.MarkEmitterMappingDirty();
	}

	/// <summary>Attaches an emitter (to the given slot, or this one) that emits into this system.</summary>
	public E AddEmitter<E>(Slot slot = null) where E : ParticleEmitter, new()
	{
		E emitter = (slot ?? Slot).AttachComponent<E>();
		emitter.System.Target = this;
		return emitter;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		Manager?.MarkModuleMappingDirty();
		Manager?.InvalidateAllEmitters();
	}

	private void OnStyleChanged(IChangeable changeable)
	{
		Manager?.MarkModuleMappingDirty();
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		ParticleSystemBindingManager manager = Manager;
		if (manager == null)
		{
			return;
		}
		ParticleStyle style = Style.Target;
		if (style != _subscribedStyle)
		{
			if (_subscribedStyle != null)
			{
				_subscribedStyle.Changed -= OnStyleChanged;
			}
			_subscribedStyle = style;
			if (style != null)
			{
				style.Changed += OnStyleChanged;
			}
			manager.MarkModuleMappingDirty();
		}
		UpdateStyleRenderer(style?.Renderer.Target);
		bool active = ShouldBeActive;
		if (active != _renderersActive)
		{
			_renderersActive = active;
			manager.SetRenderersActive(active);
			if (_rendererSlot != null && !_rendererSlot.IsRemoved)
			{
				_rendererSlot.ActiveSelf = active;
			}
		}
		if (style != null)
		{
			manager.NativeSystem.ScaleMode = style.ParticleScaleMode.Value;
			manager.NativeSystem.ScaleMultiplier = style.UseSystemLocalScale.Value ? Slot.GlobalScale / TargetSpace.GlobalScale : float3.One;
		}
		manager.Sync();
		if (!active)
		{
			return;
		}
		manager.NativeSystem.Simulate(Time.Delta);
		// The renderers keep track of their own submissions, so nothing waits on them here.
		manager.UpdateVisuals(null);
		_renderer?.UpdateVisuals(manager, null);
	}

	/// <summary>Sets up the style's main renderer for this system, dropping the previous one.</summary>
	private void UpdateStyleRenderer(IParticleRenderer renderer)
	{
		if (renderer != null && renderer.IsRemoved)
		{
			renderer = null;
		}
		// A renderer whose render slot was removed gets a new one, as the module renderers do.
		if (renderer == _renderer && (renderer == null || !_rendererSlot.IsRemoved))
		{
			return;
		}
		if (_renderer != null && !_renderer.IsRemoved)
		{
			_renderer.Unregister(Manager);
		}
		_renderer = renderer;
		_rendererSlot = renderer?.SetupVisuals(Manager);
		if (_rendererSlot != null)
		{
			_rendererSlot.ActiveSelf = ShouldBeActive;
		}
	}

	protected override void OnDispose()
	{
		if (_subscribedStyle != null)
		{
			_subscribedStyle.Changed -= OnStyleChanged;
		}
		if (Manager != null)
		{
			if (_renderer != null && !_renderer.IsRemoved)
			{
				_renderer.Unregister(Manager);
			}
			Manager.Dispose();
			Manager = null;
		}
		base.OnDispose();
	}
}
