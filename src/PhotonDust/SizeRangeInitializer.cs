/*
 * Copies per-axis float3 size bounds onto the native module unchanged, with no defaults set in
 * OnAwake.
 */
using Elements.Core;
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class SizeRangeInitializer : RangeValueInitializer<global::PhotonDust.SizeRangeInitializer, float3>
{
    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.SizeRangeInitializer> manager)
    {
        manager.NativeModule.MinValue = MinValue;
        manager.NativeModule.MaxValue = MaxValue;
    }
}
