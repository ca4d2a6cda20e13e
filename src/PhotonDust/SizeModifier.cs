/*
 * Copies a size multiplier, an offset and per-axis minimum and maximum clamps to the native module
 * on every update. The defaults are a multiplier of one, an unset offset, and a clamp range from
 * zero to positive infinity.
 */
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public class SizeModifier : ParticleSystemModule<global::PhotonDust.SizeModifier>
{
    public readonly Sync<float3> Multiplier;
    public readonly Sync<float3> Offset;
    public readonly Sync<float3> SizeClampMin;
    public readonly Sync<float3> SizeClampMax;

    protected override void OnAwake()
    {
        base.OnAwake();
        Multiplier.Value = float3.One;
        SizeClampMin.Value = float3.Zero;
        // Positive infinity gives the clamp no upper bound by default.
        SizeClampMax.Value = float3.PositiveInfinity;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.SizeModifier> manager)
    {
        manager.NativeModule.Multiplier = Multiplier;
        manager.NativeModule.Offset = Offset;
        manager.NativeModule.SizeClampMin = SizeClampMin;
        manager.NativeModule.SizeClampMax = SizeClampMax;
    }
}
