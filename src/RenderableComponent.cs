/*
 * Base for components mirrored to the world's RenderManager. A RenderableIndex of -1 means no
 * renderable is allocated, and whenever IsRenderable disagrees with the allocation, the lifecycle
 * hooks call RegisterAddedOrRemoved so the subclass's manager can add or remove the component. The
 * hooks skip this work when rendering is unsupported.
 */
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public abstract class RenderableComponent : Component, ICustomInspector
{
	public RenderManager Render => base.World.Render;
	public int RenderableIndex { get; internal set; } = -1;
	public bool IsRenderingSupported => Render.IsRenderingSupported;
	/// <summary>
	/// For example, a disabled component whose ActiveWhenDisabled is true, on an active slot, still
	/// counts as renderable.
	/// </summary>
	public virtual bool IsRenderable => !base.IsRemoved && (Enabled || ActiveWhenDisabled) && (base.Slot.IsActive || ActiveWhenDeactivated);
	public bool IsRenderableAllocated => RenderableIndex >= 0;
	public bool RenderableStateMismatch => IsRenderable != IsRenderableAllocated;

	public virtual bool ActiveWhenDisabled => false;

	public virtual bool ActiveWhenDeactivated => false;

	protected override void OnAwake()
	{
		base.OnAwake();
		if (IsRenderingSupported)
		{
			// The slot's renderable counter is incremented here and decremented in OnDispose.
			base.Slot.IncrementRenderable();
			RegisterAddedOrRemoved();
		}
	}

	protected override void OnDispose()
	{
		base.OnDispose();
		if (IsRenderingSupported)
		{
			base.Slot.DecrementRenderable();
			RegisterAddedOrRemoved();
		}
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// After registering, a component that still has no index is marked change-dirty. Enable
		// and activate always mark the component dirty, while disable and deactivate only
		// register.
		if (IsRenderingSupported && RenderableStateMismatch)
		{
			RegisterAddedOrRemoved();
			if (!IsRenderableAllocated)
			{
				MarkChangeDirty();
			}
		}
	}

	protected override void OnEnabled()
	{
		base.OnEnabled();
		if (IsRenderingSupported && RenderableStateMismatch)
		{
			RegisterAddedOrRemoved();
			MarkChangeDirty();
		}
	}

	protected override void OnDisabled()
	{
		base.OnDisabled();
		if (IsRenderingSupported && RenderableStateMismatch)
		{
			RegisterAddedOrRemoved();
		}
	}

	protected override void OnActivated()
	{
		base.OnActivated();
		if (IsRenderingSupported && RenderableStateMismatch)
		{
			RegisterAddedOrRemoved();
			MarkChangeDirty();
		}
	}

	protected override void OnDeactivated()
	{
		base.OnDeactivated();
		if (IsRenderingSupported && RenderableStateMismatch)
		{
			RegisterAddedOrRemoved();
		}
	}

	public virtual void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		if (IsRenderingSupported)
		{
			ui.Text($"RenderableIndex: {RenderableIndex}");
		}
	}

	public abstract void InitRenderableState();

	protected abstract void RegisterAddedOrRemoved();
}
