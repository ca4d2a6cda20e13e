using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Renders a mesh on its slot with a material per submesh. The renderer gets the mesh, the
/// materials and their property blocks by asset id, sent again whenever any of them changes.
/// </summary>
[Category(new string[] { "Rendering" })]
public partial class MeshRenderer : RenderableComponent, IRenderable, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, ICustomInspector
{
	public readonly AssetRef<Mesh> Mesh;

	public readonly SyncAssetList<Material> Materials;

	public readonly SyncAssetList<MaterialPropertyBlock> MaterialPropertyBlocks;

	public readonly Sync<ShadowCastMode> ShadowCastMode;

	public readonly Sync<MotionVectorMode> MotionVectorMode;

	public readonly Sync<int> SortingOrder;

	/// <summary>
	/// Set when the materials or property blocks (or their assets) changed since they were last
	/// sent to the renderer; the render manager clears it.
	/// </summary>
	public bool MaterialsOrPropertyBlocksChanged { get; internal set; } = true;

	public bool RenderingLocallyUnblocked { get; set; }

	/// <summary>
	/// The first material slot, made when there is none.
	/// </summary>
	public AssetRef<Material> Material
	{
		get
		{
			if (Materials.Count == 0)
			{
				Materials.Add();
			}
			return Materials.GetElement(0);
		}
	}

	public override bool IsRenderable => base.IsRenderable && ShouldBeEnabled;

	/// <summary>
	/// Rendered while enabled with a loaded mesh, unless the user it belongs to is blocked from
	/// rendering locally and was not unblocked.
	/// </summary>
	public bool ShouldBeEnabled
	{
		get
		{
			if (!Enabled || !Mesh.IsAssetAvailable)
			{
				return false;
			}
			if (!Slot.IsLocalElement)
			{
				User activeUser = Slot.ActiveUser;
				if (activeUser != null && activeUser.IsRenderingLocallyBlocked)
				{
					return RenderingLocallyUnblocked;
				}
			}
			return true;
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		ShadowCastMode.Value = Renderite.Shared.ShadowCastMode.On;
		MotionVectorMode.Value = Renderite.Shared.MotionVectorMode.Object;
		Mesh.ListenToAssetUpdates = true;
		Materials.ElementsAdded += OnAssetRefsAdded;
		MaterialPropertyBlocks.ElementsAdded += OnAssetRefsAdded;
	}

	private void OnAssetRefsAdded<R>(SyncElementList<R> list, int startIndex, int count) where R : class, ISyncMember, new()
	{
		for (int i = startIndex; i < startIndex + count; i++)
		{
			if (list[i] is IAssetRef reference)
			{
				reference.ListenToAssetUpdates = true;
			}
		}
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// Any change may be a material reference or a material's asset coming or going, so the
		// material ids are sent again with the state.
		MaterialsOrPropertyBlocksChanged = true;
		if (IsRenderingSupported && IsRenderableAllocated)
		{
			RegisterChanged();
		}
	}

	protected virtual void RegisterChanged()
	{
		Render.MeshRenderers.RegisterChangedMeshRenderer(this);
	}

	public override void InitRenderableState()
	{
	}

	protected override void RegisterAddedOrRemoved()
	{
		Render.MeshRenderers.RenderableAddedOrRemoved(this);
	}

	/// <summary>
	/// Makes the material at the index used by this renderer alone: a shared one is duplicated and
	/// the copy takes its place.
	/// </summary>
	public MaterialProvider GetUniqueMaterial(int index)
	{
		if (Materials[index] is not MaterialProvider material)
		{
			return null;
		}
		if (material.AssetReferenceCount <= 1)
		{
			return material;
		}
		MaterialProvider copy = material.Slot.DuplicateComponent(material);
		Materials[index] = copy;
		return copy;
	}
}
