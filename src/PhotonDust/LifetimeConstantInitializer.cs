/*
 * Sets one particle lifetime on the native module, which is 5 by default.
 */
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class LifetimeConstantInitializer : ConstantValueInitializer<global::PhotonDust.LifetimeConstantInitializer, float>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        Value.Value = 5f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.LifetimeConstantInitializer> manager)
    {
        // The value is copied unchanged, with no unit conversion.
        manager.NativeModule.Value = Value;
    }
}
