/*
 * Generates a mesh in code by filling one MeshX that derived classes write into, then uploads it
 * to the Mesh asset. Each update first runs PrepareMeshUpdate, which creates the MeshX on first
 * use, copies Profile into it and clears every upload hint flag. It then hands the MeshX to
 * UpdateMeshData or its async counterpart, and UploadAssetData passes it to the asset with an
 * optional bounding box override. ClearAsset drops the MeshX and lets the derived class forget its
 * own cached state. Baking saves the generated data to a static mesh and moves every reference
 * over to it.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using Renderite.Shared;

namespace FenrefenEngine;

public abstract class ProceduralMesh : ProceduralAssetProvider<Mesh>
{
	public readonly Sync<bool> OverrideBoundingBox;
	public readonly Sync<BoundingBox> OverridenBoundingBox;
	public readonly Sync<ColorProfile> Profile;
	/// <summary>
	/// Flags telling the upload which parts of the mesh changed. PrepareMeshUpdate clears them,
	/// derived fills set some (such as Geometry), and UploadAssetData adds the started and uploaded
	/// flags.
	/// </summary>
	protected MeshUploadHint uploadHint;

	/// <summary>
	/// Created lazily by PrepareMeshUpdate and set back to null by ClearAsset, so the next update
	/// after a clear starts from a new MeshX.
	/// </summary>
	protected MeshX meshx { get; private set; }

	/// <summary>
	/// Called by ClearAsset right after meshx is dropped, so derived classes can reset anything
	/// cached against the old MeshX and rebuild it fully.
	/// </summary>
	protected abstract void ClearMeshData();

	protected override void OnAwake()
	{
		base.OnAwake();
		Profile.Value = ColorProfile.Linear;
	}

	protected sealed override void AssetCreated(Mesh asset)
	{
	}

	private void PrepareMeshUpdate()
	{
		if (meshx == null)
		{
			meshx = new MeshX();
		}
		meshx.Profile = (Renderite.Shared.ColorProfile)Profile;
		// Every flag starts false, so the upload sees as changed only what this update's fill
		// turns on.
		uploadHint.SetAll(state: false);
	}

	protected sealed override void UpdateAssetData(Mesh asset)
	{
		PrepareMeshUpdate();
		UpdateMeshData(meshx);
	}

	protected sealed override async ValueTask UpdateAssetDataAsync(Mesh asset)
	{
		PrepareMeshUpdate();
		await UpdateMeshDataAsync(meshx).ConfigureAwait(continueOnCapturedContext: false);
	}

	protected override void UploadAssetData(AssetIntegrated integratedCallback)
	{
		Mesh asset = Asset;
		// Stays null unless OverrideBoundingBox is on; in that case OverridenBoundingBox is passed
		// to SetFromMeshX.
		BoundingBox? value = null;
		if (OverrideBoundingBox.Value)
		{
			value = OverridenBoundingBox.Value;
		}
		MeshUploadHintHelper.ResetUnusedChannels(ref uploadHint, meshx);
		uploadHint[MeshUploadHint.Flag.UploadStarted] = true;
		uploadHint[MeshUploadHint.Flag.Uploaded] = true;
		asset.SetFromMeshX(meshx, uploadHint, value, integratedCallback);
	}

	protected override void ClearAsset()
	{
		meshx = null;
		// Must follow the reset of meshx, because derived caches such as a submesh taken from the
		// old MeshX would otherwise outlive it.
		ClearMeshData();
	}

	protected override void GenerateErrorIndication()
	{
		// Replaces whatever was generated with a single quad written into the same MeshX.
		meshx.Clear();
		new Quad(meshx).Update();
	}

	protected virtual void UpdateMeshData(MeshX meshx)
	{
		// Throws unless overridden; UpdateAssetData calls this one and UpdateAssetDataAsync calls
		// UpdateMeshDataAsync.
		throw new NotImplementedException("Derived class must override this method");
	}

	protected virtual Task UpdateMeshDataAsync(MeshX meshx)
	{
		throw new NotImplementedException("Derived class must override this method");
	}

	public virtual void CreateCollider()
	{
		// Adds a MeshCollider on the same slot that uses this mesh.
		Slot.AttachComponent<MeshCollider>().Mesh.Target = this;
	}

	public override void BuildInspectorUI(UIBuilder ui)
	{
		base.BuildInspectorUI(ui);
		ui.HorizontalLayout(4f, 0f);
		LocaleString bakeMeshLabel = "Inspector.Mesh.BakeMesh".AsLocaleKey();
		ui.Button(in bakeMeshLabel, OnBakeMesh);
		LocaleString setupRendererLabel = "Inspector.Mesh.SetupRenderer".AsLocaleKey();
		ui.Button(in setupRendererLabel, OnSetupRenderer);
		ui.NestOut();
		LocaleString separatorLabel = "------------------";
		ui.Text(in separatorLabel);
		LocaleString statsHeader = "Inspector.Mesh.StatsHeader".AsLocaleKey();
		ui.Text(in statsHeader);
		// The metadata components live on the UI root and point at this mesh; the text lines below
		// read their fields.
		MeshAssetMetadata meshAssetMetadata = ui.Root.AttachComponent<MeshAssetMetadata>();
		meshAssetMetadata.Mesh.Target = this;
		ProceduralAssetMetadata<Mesh> proceduralAssetMetadata = ui.Root.AttachComponent<ProceduralAssetMetadata<Mesh>>();
		proceduralAssetMetadata.Asset.Target = this;
		LocaleString updateCountLabel = "Inspector.ProceduralAsset.UpdateCount".AsLocaleKey("n", proceduralAssetMetadata.UpdateCount);
		ui.Text(in updateCountLabel);
		LocaleString errorLabel = "Inspector.ProceduralAsset.Error".AsLocaleKey("error", proceduralAssetMetadata.Error);
		ui.Text(in errorLabel);
		LocaleString vertexCountLabel = "Inspector.Mesh.VertexCount".AsLocaleKey("n", meshAssetMetadata.VertexCount);
		ui.Text(in vertexCountLabel);
		LocaleString triangleCountLabel = "Inspector.Mesh.TriangleCount".AsLocaleKey("n", meshAssetMetadata.TriangleCount);
		ui.Text(in triangleCountLabel);
		LocaleString pointCountLabel = "Inspector.Mesh.PointCount".AsLocaleKey("n", meshAssetMetadata.PointCount);
		ui.Text(in pointCountLabel);
		LocaleString submeshCountLabel = "Inspector.Mesh.SubmeshCount".AsLocaleKey("n", meshAssetMetadata.SubmeshCount);
		ui.Text(in submeshCountLabel);
		LocaleString boneCountLabel = "Inspector.Mesh.BoneCount".AsLocaleKey("n", meshAssetMetadata.BoneCount);
		ui.Text(in boneCountLabel);
		LocaleString blendshapeCountLabel = "Inspector.Mesh.BlendshapeCount".AsLocaleKey("n", meshAssetMetadata.BlendshapeCount);
		ui.Text(in blendshapeCountLabel);
		// Doubled for the channel stats line and halved right after, so later elements keep the
		// earlier height.
		ui.Style.MinHeight *= 2f;
		LocaleString channelStatsLabel = "Inspector.Mesh.ChannelStats".AsLocaleKey(("normals", meshAssetMetadata.HasNormals), ("tangents", meshAssetMetadata.HasTangents), ("colors", meshAssetMetadata.HasVertexColors), ("uv0", meshAssetMetadata.HasUV0s), ("uv1", meshAssetMetadata.HasUV1s), ("uv2", meshAssetMetadata.HasUV2s), ("uv3", meshAssetMetadata.HasUV3s));
		ui.Text(in channelStatsLabel);
		ui.Style.MinHeight *= 0.5f;
	}

	[SyncMethod(typeof(Action), new string[] { })]
	public void BakeMesh()
	{
		// Starts the bake as a task, so this returns before baking is done.
		StartTask(BakeMeshAsync);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnBakeMesh(IButton button, ButtonEventData eventData)
	{
		// Disabled so a second press can't start another bake while one runs.
		button.Enabled = false;
		BakeMesh();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnSetupRenderer(IButton button, ButtonEventData eventData)
	{
		SetupRenderer<PBS_Metallic>();
	}

	public void SetupRenderer<M>() where M : MaterialProvider, new()
	{
		MeshRenderer meshRenderer = Slot.AttachComponent<MeshRenderer>();
		meshRenderer.Mesh.Target = this;
		meshRenderer.Material.Target = Slot.AttachComponent<M>();
	}

	private async Task BakeMeshAsync()
	{
		AssetLoader<Mesh> assetLoader = null;
		// An asset nothing references may never load, so it is forced to load here; that loader is
		// destroyed once the bake ends.
		if (AssetReferenceCount == 0)
		{
			assetLoader = this.ForceLoad();
		}
		// Waits one update at a time until generated data exists.
		while (Asset?.Data == null)
		{
			await default(NextUpdate);
		}
		object bakeLock = new object();
		// A fresh object owns the read lock, held while saving on a background thread; the finally
		// releases it even if the save throws.
		await Asset.RequestReadLock(bakeLock);
		await default(ToBackground);
		Uri uri;
		try
		{
			uri = await Engine.LocalDB.SaveAssetAsync(Asset.Data, MeshX.Encoding.LZ4).ConfigureAwait(continueOnCapturedContext: false);
		}
		finally
		{
			Asset.ReleaseReadLock(bakeLock);
		}
		// Back on the world before adding components and changing references.
		await default(ToWorld);
		StaticMesh c = Slot.AttachComponent<StaticMesh>();
		c.URL.Value = uri;
		// Every reference to this procedural mesh is retargeted to the StaticMesh loading the
		// saved file, and then this component destroys itself.
		World.ReplaceReferenceTargets(this, c);
		Destroy();
		assetLoader?.Destroy();
	}

	protected void DebugDrawTriangle(Triangle triangle, colorX color, float duration = 0f)
	{
		// Triangle positions are local to Slot, so they are converted to global space for
		// Debug.Triangle.
		float3 vertex0 = Slot.LocalPointToGlobal(triangle.Vertex0.Position);
		float3 vertex1 = Slot.LocalPointToGlobal(triangle.Vertex1.Position);
		float3 vertex2 = Slot.LocalPointToGlobal(triangle.Vertex2.Position);
		Debug.Triangle(vertex0, vertex1, vertex2, in color, duration);
	}
}
