using System;
using System.Collections.Generic;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Base for the components that draw a particle system. Each system the renderer serves gets its
/// own render data and a local slot in the system's target space that carries the render
/// components, so the particle positions (in that space) need no conversion.
/// </summary>
public abstract class ParticleRenderer<D> : Component, IParticleRenderer where D : ParticleRenderer<D>.RenderData, new()
{
	public class RenderData
	{
		public ParticleSystemBindingManager Manager { get; internal set; }

		public IParticleRenderer Owner { get; internal set; }

		/// <summary>The slot that carries the render components for this system.</summary>
		public Slot root;

		/// <summary>Called once the renderer consumed the data of the last UpdateVisuals.</summary>
		public Action<IParticleRenderer> onSubmitted;

		/// <summary>Whether the data of the last UpdateVisuals is still on its way to the renderer.</summary>
		internal bool submitting;

		internal Action<IParticleRenderer> systemCallback;

		public void OnSubmitted()
		{
			onSubmitted?.Invoke(Owner);
		}
	}

	private readonly Dictionary<ParticleSystemBindingManager, D> _data = new Dictionary<ParticleSystemBindingManager, D>();

	private readonly Dictionary<ParticleSystemBindingManager, Slot> _lastSpaces = new Dictionary<ParticleSystemBindingManager, Slot>();

	/// <summary>The space the render slot goes in: the system's target space unless a renderer has its own.</summary>
	protected virtual Slot GetTargetSpace(ParticleSystemBindingManager manager)
	{
		return manager.BindingSystem.TargetSpace;
	}

	/// <summary>Attaches the render components to data.root; UpdateRenderer follows.</summary>
	protected abstract void SetupVisuals(D data);

	/// <summary>Hands the current particles to the render components.</summary>
	protected abstract void UpdateVisuals(D data);

	/// <summary>Copies this component's settings to the render components.</summary>
	protected abstract void UpdateRenderer(D data);

	/// <summary>Called when the render slot moves to another space (for a system already served).</summary>
	protected virtual void RendererSpaceChanged(D data, Slot oldSpace, Slot newSpace)
	{
	}

	public Slot SetupVisuals(ParticleSystemBindingManager manager)
	{
		Slot space = GetTargetSpace(manager);
		D data = new D();
		data.Manager = manager;
		data.Owner = this;
		data.root = space.AddLocalSlot(Slot.Name + " Renderer");
		data.onSubmitted = delegate(IParticleRenderer renderer)
		{
			data.submitting = false;
			data.systemCallback?.Invoke(renderer);
		};
		_data[manager] = data;
		SetupVisuals(data);
		UpdateRenderer(data);
		if (_lastSpaces.TryGetValue(manager, out Slot oldSpace) && oldSpace != space)
		{
			RendererSpaceChanged(data, oldSpace, space);
		}
		_lastSpaces[manager] = space;
		return data.root;
	}

	public void Unregister(ParticleSystemBindingManager manager)
	{
		if (_data.Remove(manager, out D data) && !data.root.IsRemoved)
		{
			data.root.Destroy();
		}
	}

	public void UpdateVisuals(ParticleSystemBindingManager manager, Action<IParticleRenderer> onSubmitted)
	{
		// A buffer takes no new data while the renderer has not consumed the last, so the
		// particles of the steps in between are not sent.
		if (_data.TryGetValue(manager, out D data) && !data.submitting)
		{
			data.submitting = true;
			data.systemCallback = onSubmitted;
			UpdateVisuals(data);
		}
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		foreach (D data in _data.Values)
		{
			UpdateRenderer(data);
		}
	}

	protected override void OnDispose()
	{
		foreach (D data in _data.Values)
		{
			if (!data.root.IsRemoved)
			{
				data.root.Destroy();
			}
		}
		_data.Clear();
		base.OnDispose();
	}
}
