/*
 * Component that joins a point render buffer with a mesh, a material and an alignment. Its state
 * changes, and it being added or removed, go to the render's mesh buffer renderer manager.
 */
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class MeshRenderBufferRenderer : ChangeHandlingRenderableComponent
{
	public readonly AssetRef<PointRenderBuffer> Buffer;

	public readonly AssetRef<Material> Material;

	public readonly AssetRef<Mesh> Mesh;

	public readonly Sync<MeshAlignment> Alignment;

	public MeshBufferRendererManager Manager => Render.MeshBufferRenderers;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Turns on update notifications for the mesh asset.
		Mesh.ListenToAssetUpdates = true;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// Only a StaticMesh target is made readable, and this is done on every change pass; other
		// mesh types are left untouched.
		if (Mesh.Target is StaticMesh staticMesh)
		{
			staticMesh.Readable.Value = true;
		}
	}

	protected override void RegisterChanged()
	{
		Manager.RegisterChangedState(this);
	}

	public override void InitRenderableState()
	{
	}

	protected override void RegisterAddedOrRemoved()
	{
		Manager.RenderableAddedOrRemoved(this);
	}
}
