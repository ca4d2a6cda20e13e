/*
 * Sets one speed on the native module, which is 1 by default.
 */
using Elements.Core;
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class SpeedConstantInitializer : ConstantValueInitializer<global::PhotonDust.SpeedConstantInitializer, float>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        Value.Value = 1f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.SpeedConstantInitializer> manager)
    {
        // The value is copied unchanged, with no unit conversion.
        manager.NativeModule.Value = Value;
    }
}
