/*
 * Renders a gaussian splat asset through the render's splat manager, with scale settings for size,
 * opacity and spherical-harmonics order. Bounds come from the loaded asset and are transformed to
 * global space. Exact bounds and bound points are computed by BoundsHelper from the asset data.
 * Rendering needs the component to be enabled and the asset to be loaded, and it is also gated by
 * local blocking of the slot's active user. The inspector adds a button that builds a point-cloud
 * MeshCollider from splat positions: it copies them on a background thread, saves the mesh to the
 * local database, and then attaches StaticMesh and MeshCollider on the world thread.
 */
using Elements.Assets;
using Elements.Core;
using System;
using System.Threading.Tasks;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Rendering" })]
public class GaussianSplatRenderer : ChangeHandlingRenderableComponent, IBounded, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, IRenderable, ICustomInspector
{
    public readonly AssetRef<GaussianSplat> GaussianSplat;

    [Range(0f, 4f, "0.00")]
    public readonly Sync<float> SizeScale;

    [Range(0f, 4f, "0.00")]
    public readonly Sync<float> OpacityScale;

    // Nullable, so null is allowed besides the 0 to 3 range.
    [Range(0f, 3f, "0.00")]
    public readonly Sync<int?> MaxSHOrder;

    public readonly Sync<bool> SphericalHarmonicsOnly;

    public GaussianSplatRendererManager Manager => base.Render.GaussianSplats;

    // True as soon as an asset is referenced, even before it loads; IsBoundingBoxAvailable tells
    // whether it has loaded.
    public bool HasBoundingBox => GaussianSplat.Value != RefID.Null;

    public bool IsBoundingBoxAvailable => GaussianSplat.IsAssetAvailable;

    public BoundingBox GlobalBoundingBox
    {
        get
        {
            // The local bounds are transformed by the slot's local-to-global matrix.
            BoundingBox b = LocalBoundingBox;
            float4x4 l2g = base.Slot.LocalToGlobal;
            return b.Transform(ref l2g);
        }
    }

    // Empty box while the asset is not loaded.
    public BoundingBox LocalBoundingBox => GaussianSplat.Asset?.Bounds ?? BoundingBox.Empty();

    public override bool IsRenderable => base.IsRenderable && ShouldBeEnabled;

    public bool ShouldBeEnabled
    {
        get
        {
            if (!Enabled)
            {
                return false;
            }
            if (!GaussianSplat.IsAssetAvailable)
            {
                return false;
            }
            // Blocking is checked only for slots that are not local elements.
            if (!base.Slot.IsLocalElement)
            {
                User activeUser = base.Slot.ActiveUser;
                if (activeUser != null && activeUser.IsRenderingLocallyBlocked)
                {
                    // A blocked user's splat shows only if RenderingLocallyUnblocked was set from
                    // outside.
                    return RenderingLocallyUnblocked;
                }
            }
            return true;
        }
    }

    public bool RenderingLocallyUnblocked { get; set; }

    public Task<BoundingBox> ComputeExactBounds(Slot space)
    {
        return BoundsHelper.ComputeExactBoundsForSplat(base.Slot, space, GaussianSplat.Asset?.Data);
    }

    public Task ForeachExactBoundedPoint(Slot space, Action<float3> point)
    {
        return BoundsHelper.ForeachSplatBoundsVertex(base.Slot, space, GaussianSplat.Asset?.Data, point);
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        SizeScale.Value = 1f;
        OpacityScale.Value = 1f;
    }

    public async Task<MeshCollider> GeneratePointCloudCollider()
    {
        // Returns null when no asset is referenced. Otherwise it waits one update at a time until
        // the asset loads, with no timeout.
        if (GaussianSplat.Target == null)
        {
            return null;
        }
        while (!GaussianSplat.IsAssetAvailable)
        {
            await default(NextUpdate);
        }
        GaussianCloud cloud = await GaussianSplat.Asset.GetOriginalData();
        if (cloud == null)
        {
            return null;
        }
        // The vertex copy and the save run off the world thread.
        await default(ToBackground);
        try
        {
            MeshX meshX = new MeshX();
            // One vertex per splat, holding only its position.
            meshX.SetVertexCount(cloud.SplatCount);
            for (int i = 0; i < meshX.VertexCount; i++)
            {
                meshX.RawPositions[i] = cloud.Positions[i];
            }
            meshX = meshX.GetMergedDoubles();
            meshX.SetupAsPointCloud();
            Uri address = await base.Engine.LocalDB.SaveAssetAsync(meshX);
            // Back on the world thread before components are attached to the slot.
            await default(ToWorld);
            MeshCollider component = base.Slot.AttachComponent<MeshCollider>();
            StaticMesh staticMesh = base.Slot.AttachComponent<StaticMesh>();
            staticMesh.URL.Value = address;
            component.Mesh.Target = staticMesh;
            return component;
        }
        catch (Exception arg)
        {
            // Errors inside the try are logged and reported as a null result.
            UniLog.Log($"Exception generating point cloud collider for gaussian splat:\n{arg}");
            return null;
        }
    }

    [SyncMethod(typeof(Delegate), new string[] { })]
    private void OnGeneratePointCloudCollider(IButton button, ButtonEventData data)
    {
        // The button stays disabled until generation finishes, whatever its result, which blocks
        // repeated clicks.
        button.Enabled = false;
        StartTask(async delegate
        {
            await GeneratePointCloudCollider();
            button.Enabled = true;
        });
    }

    public void BuildInspectorUI(UIBuilder ui)
    {
        WorkerInspector.BuildInspectorUI(this, ui);
        ui.Button("Inspector.GaussianSplatRenderer.GeneratePointCloudCollider".AsLocaleKey(), OnGeneratePointCloudCollider);
    }

    protected override void RegisterChanged()
    {
        Manager.RegisterChangedState(this);
    }

    // No per-renderable state is prepared here.
    public override void InitRenderableState()
    {
    }

    protected override void RegisterAddedOrRemoved()
    {
        Manager.RenderableAddedOrRemoved(this);
    }
}
