/*
 * Copies a synced 3D texture reference, offset and scale into the native particle module on each
 * parameter update; the scale defaults to one when the component wakes.
 */
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public class ColorFromTexture3D : ParticleSystemModule<global::PhotonDust.ColorFromTexture3D>
{
    public readonly AssetRef<Texture3D> Texture3D;

    public readonly Sync<float3> Scale;

    public readonly Sync<float3> Offset;

    protected override void OnAwake()
    {
        base.OnAwake();
        Scale.Value = float3.One;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.ColorFromTexture3D> manager)
    {
        // With no asset assigned, null is passed to the native module.
        manager.NativeModule.Texture3D = Texture3D.Asset?.Data;
        manager.NativeModule.Offset = Offset;
        manager.NativeModule.Scale = Scale;
    }
}
