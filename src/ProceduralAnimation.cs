using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// Represents a procedural animation that can be updated dynamically based on runtime criteria.
/// </summary>
/// <remarks>ProceduralAnimation extends <see cref="ProceduralAssetProvider{T}"/> to support dynamic
/// generation and modification of animation data. Derived classes must implement methods to clear and update animation
/// data as needed. This class is typically used when animations are not fully defined at design time and must be
/// computed or modified at runtime, such as for procedural effects or live data visualization.</remarks>
public abstract class ProceduralAnimation : ProceduralAssetProvider<Animation>
{
    /// <summary>
    /// Gets the current animation data instance used to store and manage animation state.
    /// </summary>
    protected AnimX animx { get; private set; }

    /// <summary>
    /// Gets or sets a value indicating whether the instance has changed since the last check.
    /// </summary>
    protected bool instanceChanged { get; set; }

    /// <summary>
    /// The AnimX is created lazily and kept between updates. A fresh one counts as a change so that
    /// the first upload is reported.
    /// </summary>
    private void PrepareAnimationUpdate()
    {
        if (animx == null)
        {
            animx = new AnimX(float.MaxValue);
            instanceChanged = true;
        }
    }

    protected override void AssetCreated(Animation asset)
    {

    }

    protected override void UpdateAssetData(Animation asset)
    {
        PrepareAnimationUpdate();
        UpdateAnimationData(animx);
    }

    protected override void ClearAsset()
    {
        // Dropping the AnimX makes the next update build a new one and flag it as changed.
        animx = null;
        ClearAnimationData();
    }

    protected override async ValueTask UpdateAssetDataAsync(Animation asset)
    {
        PrepareAnimationUpdate();
        await UpdateAnimationDataAsync(animx).ConfigureAwait(continueOnCapturedContext: false);
    }

    protected override void UploadAssetData(AssetIntegrated integratedCallback)
    {
        // instanceChanged is reset only after the callback has been told, so a change is reported
        // exactly once per upload.
        Asset.SetFromAnimX(animx);
        integratedCallback(instanceChanged);
        instanceChanged = false;
    }

    /// <summary>
    /// Clears the current animation data, resetting the animation to its initial state.
    /// </summary>
    /// <remarks>Call this method to remove any animation frames, keyframes, or timing information that has
    /// been previously defined. After calling ClearAnimationData, the animation object will contain no animation
    /// content until new data is set.</remarks>
    protected abstract void ClearAnimationData();

    /// <summary>
    /// Updates the animation data using the specified AnimX instance.
    /// </summary>
    /// <param name="animx">The animation data to update. This parameter contains the animation clips and metadata to be applied or
    /// modified by the method.</param>
    /// <exception cref="NotImplementedException">Thrown if not overridden by a derived class.</exception>
    protected virtual void UpdateAnimationData(AnimX animx)
    {
        throw new NotImplementedException("Derived class must override this method");
    }

    /// <summary>
    /// Asynchronously updates the animation data using the specified animation metadata.
    /// </summary>
    /// <param name="animx">The animation metadata to be updated, including properties such as duration and speed. This parameter
    /// cannot be null.</param>
    /// <returns>A task that represents the asynchronous operation.</returns>
    /// <exception cref="NotImplementedException">Thrown if the derived class does not override this method.</exception>
    protected virtual Task UpdateAnimationDataAsync(AnimX animx)
    {
        throw new NotImplementedException("Derived class must override this method");
    }
}
