/*
 * Material override renderable: Overrides pairs a material Index with a Material for the
 * referenced MeshRenderer, and changes are reported to the world's RenderMaterialOverrideManager.
 */
using Elements.Core;
using System;

namespace FenrefenEngine;

public class RenderMaterialOverride : RenderContextOverride
{
	public class MaterialOverride : SyncObject
	{
		public readonly Sync<int> Index;

		public readonly AssetRef<Material> Material;
	}

	public readonly RelayRef<MeshRenderer> Renderer;

	public readonly SyncList<MaterialOverride> Overrides;

	public RenderMaterialOverrideManager Manager => base.Render.RenderMaterialOverrides;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Subscribed in addition to the base class handler and without a rendering check, so any
		// change to the user root marks the component dirty even when its renderable state is
		// unchanged.
		base.Slot.ActiveUserRootChanged += Slot_ActiveUserRootChanged;
	}

	private void Slot_ActiveUserRootChanged(Slot slot)
	{
		MarkChangeDirty();
	}

	protected override void OnDispose()
	{
		base.Slot.ActiveUserRootChanged -= Slot_ActiveUserRootChanged;
		base.OnDispose();
	}

	public override void InitRenderableState()
	{
	}

	protected override void RegisterChanged()
	{
		Manager.RegisterChangedState(this);
	}

	protected override void RegisterAddedOrRemoved()
	{
		Manager.RenderableAddedOrRemoved(this);
	}
}
