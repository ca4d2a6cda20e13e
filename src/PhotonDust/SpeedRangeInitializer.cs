/*
 * Sets the minimum and maximum speed on the native module, which are 0.1 and 1 by default.
 */
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class SpeedRangeInitializer : RangeValueInitializer<global::PhotonDust.SpeedRangeInitializer, float>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        MinValue.Value = 0.1f;
        MaxValue.Value = 1f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.SpeedRangeInitializer> manager)
    {
        // Both bounds pass through unchanged.
        manager.NativeModule.MinValue = MinValue;
        manager.NativeModule.MaxValue = MaxValue;
    }
}
