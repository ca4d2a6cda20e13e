/*
 * Sets the native module's minimum and maximum angular velocity, converting both from degrees to
 * radians.
 */
using System;
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class AngularVelocityRangeInitializer : RangeValueInitializer<global::PhotonDust.AngularVelocityRangeInitializer, float>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        // The default span of -90 to 90 is centred on zero.
        MinValue.Value = -90f;
        MaxValue.Value = 90f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.AngularVelocityRangeInitializer> manager)
    {
        // Both bounds use the same factor, so -90 becomes about -1.5708.
        manager.NativeModule.MinValue = MinValue.Value * ((float)Math.PI / 180f);
        manager.NativeModule.MaxValue = MaxValue.Value * ((float)Math.PI / 180f);
    }
}
