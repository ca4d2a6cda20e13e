/*
 * Sets Euler-angle bounds for 3D rotation on the native module.
 */
using Elements.Core;
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class Rotation3DEulerRangeInitializer : RangeValueInitializer<global::PhotonDust.Rotation3DEulerRangeInitializer, float3>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        // By default only the Z angle varies, from -90 to 90, while X and Y stay at zero.
        MinValue.Value = new float3(0f, 0f, -90f);
        MaxValue.Value = new float3(0f, 0f, 90f);
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.Rotation3DEulerRangeInitializer> manager)
    {
        // No degree-to-radian conversion happens here, which differs from the single-angle
        // rotation initializers.
        manager.NativeModule.MinValue = MinValue;
        manager.NativeModule.MaxValue = MaxValue;
    }
}
