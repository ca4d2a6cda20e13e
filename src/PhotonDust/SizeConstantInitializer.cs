/*
 * Copies one per-axis float3 size onto the native module unchanged, with no default set in
 * OnAwake.
 */
using Elements.Core;
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class SizeConstantInitializer : ConstantValueInitializer<global::PhotonDust.SizeConstantInitializer, float3>
{
    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.SizeConstantInitializer> manager)
    {
        manager.NativeModule.Value = Value;
    }
}
