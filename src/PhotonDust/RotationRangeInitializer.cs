/*
 * Sets the minimum and maximum rotation on the native module, converting both from degrees to
 * radians.
 */
using System;
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class RotationRangeInitializer : RangeValueInitializer<global::PhotonDust.RotationRangeInitializer, float>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        // The default span of -90 to 90 is centred on zero.
        MinValue.Value = -90f;
        MaxValue.Value = 90f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.RotationRangeInitializer> manager)
    {
        // The same factor applies to both bounds, so 90 becomes about 1.5708.
        manager.NativeModule.MinValue = MinValue.Value * ((float)Math.PI / 180f);
        manager.NativeModule.MaxValue = MaxValue.Value * ((float)Math.PI / 180f);
    }
}
