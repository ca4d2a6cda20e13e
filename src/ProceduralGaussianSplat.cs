/*
 * Serves as the base for components that produce a Gaussian splat asset by filling a
 * GaussianCloud. The cloud is created lazily on the first update, using the subclass's color type,
 * and then handed to the subclass's synchronous or asynchronous fill hook. Upload sends the cloud
 * to the asset along with an optional bounding box override. ClearAsset drops the cloud so it is
 * recreated later. Baking saves the generated data to the local asset store and replaces this
 * component with a static one that loads it.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine;

[Category("Assets/Procedural Gaussian Splats")]
public abstract class ProceduralGaussianSplat : ProceduralAssetProvider<GaussianSplat>
{
    public readonly Sync<bool> OverrideBoundingBox;
    public readonly Sync<BoundingBox> OverridenBoundingBox;

    protected abstract GaussianColorType ColorType { get; }

    protected abstract void ClearGaussianSplatData();

    protected GaussianCloud cloud { get; private set; }

    protected sealed override void AssetCreated(GaussianSplat asset)
    {
    }

    private void PrepareGaussianSplatUpdate()
    {
        if (cloud == null)
            cloud = new GaussianCloud(0, ColorType, Engine.RenderSystem.HasRenderer ? Engine.RenderSystem : null);
    }

    protected sealed override void UpdateAssetData(GaussianSplat asset)
    {
        PrepareGaussianSplatUpdate();
        UpdateGaussianSplatData(cloud);
    }

    protected sealed override async ValueTask UpdateAssetDataAsync(GaussianSplat asset)
    {
        PrepareGaussianSplatUpdate();
        await UpdateGaussianSplatDataAsync(cloud).ConfigureAwait(false);
    }

    protected override void UploadAssetData(AssetIntegrated integratedCallback)
    {
        // Without the override the bounding box stays null, which is what is passed to
        // UpdateSplatData.
        BoundingBox? boundingBox = new BoundingBox?();
        if (OverrideBoundingBox.Value)
            boundingBox = (BoundingBox)OverridenBoundingBox;
        Asset.UpdateSplatData(cloud, boundingBox, integratedCallback);
    }

    protected override void ClearAsset()
    {
        cloud = null;
        ClearGaussianSplatData();
    }

    protected override void GenerateErrorIndication()
    {
        // The error indication is a single unit splat at the origin, with every raw color byte set
        // to 128.
        cloud.SetCount(1);
        var positions = cloud.Positions;
        positions[0] = float3.Zero;
        cloud.Rotations[0] = floatQ.Identity;
        cloud.Scales[0] = float3.One;
        cloud.Alphas[0] = 1f;
        cloud.RawColorData.Fill((byte)128);
    }

    /// <summary>
    /// A subclass must override whichever hook its update path reaches; the other throws if called.
    /// </summary>
    protected virtual void UpdateGaussianSplatData(GaussianCloud cloud) => throw new NotImplementedException("Derived class must override this method");
    protected virtual Task UpdateGaussianSplatDataAsync(GaussianCloud cloud) => throw new NotImplementedException("Derived class must override this method");

    public override void BuildInspectorUI(UIBuilder ui)
    {
        base.BuildInspectorUI(ui);
        ui.HorizontalLayout(4f, 0f);
        ui.Button("Inspector.GaussianSplat.BakeGaussianSplat".AsLocaleKey(), OnBakeGaussianSplat);
        ui.Button("Inspector.GaussianSplat.SetupRenderer".AsLocaleKey(), OnSetupRenderer);
        ui.NestOut();
    }

    [SyncMethod(typeof(Action), [])]
    public void BakeGaussianSplat() => StartTask(BakeGaussianSplatAsync);

    [SyncMethod(typeof(Delegate), null)]
    private void OnBakeGaussianSplat(IButton button, ButtonEventData eventData)
    {
        // The button stays disabled, because the bake ends by destroying this component.
        button.Enabled = false;
        BakeGaussianSplat();
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnSetupRenderer(IButton button, ButtonEventData eventData) => SetupRenderer();

    public void SetupRenderer()
        => Slot.AttachComponent<GaussianSplatRenderer>().GaussianSplat.Target = this;

    private async Task BakeGaussianSplatAsync()
    {
        AssetLoader<GaussianSplat> loader = null;
        // When nothing references the asset, a forced load makes sure it gets generated. That
        // loader is destroyed once the bake is done.
        if (AssetReferenceCount == 0)
            loader = this.ForceLoad();
        // This polls once per update until the generated data exists.
        while (Asset?.Data == null)
            await default(NextUpdate);
        object bakeLock = new();
        // The read lock is held for the whole save and released in the finally block, even if
        // saving throws.
        await Asset.RequestReadLock(bakeLock);
        // Saving runs in the background, and control returns to the world before components are
        // attached.
        await default(ToBackground);
        Uri uri;
        try
        {
            uri = await Engine.LocalDB.SaveAssetAsync(Asset.Data, "frsplt").ConfigureAwait(false);
        }
        finally
        {
            Asset.ReleaseReadLock(bakeLock);
        }
        await default(ToWorld);
        StaticGaussianSplat component = Slot.AttachComponent<StaticGaussianSplat>();
        component.URL.Value = uri;
        // References to this component are redirected to the static one before this component is
        // destroyed.
        World.ReplaceReferenceTargets(this, component);
        Destroy();
        loader?.Destroy();
    }
}
