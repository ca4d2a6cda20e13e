/*
 * Sets the minimum and maximum lifetime on the native module, which are 1 and 5 by default.
 */
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class LifetimeRangeInitializer : RangeValueInitializer<global::PhotonDust.LifetimeRangeInitializer, float>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        MinValue.Value = 1f;
        MaxValue.Value = 5f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.LifetimeRangeInitializer> manager)
    {
        // Both bounds pass through unchanged, so they stay in the native module's units.
        manager.NativeModule.MinValue = MinValue;
        manager.NativeModule.MaxValue = MaxValue;
    }
}
