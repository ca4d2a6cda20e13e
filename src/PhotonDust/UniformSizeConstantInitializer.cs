/*
 * Sets one uniform particle size on the native module, which is 0.1 by default.
 */
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class UniformSizeConstantInitializer : ConstantValueInitializer<global::PhotonDust.UniformSizeConstantInitializer, float>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        Value.Value = 0.1f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.UniformSizeConstantInitializer> manager)
    {
        // The value is copied unchanged.
        manager.NativeModule.Value = Value;
    }
}
