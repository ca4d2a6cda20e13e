/*
 * Sets one fixed 3D rotation on the native module, which starts at the identity quaternion.
 */
using Elements.Core;
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class Rotation3DConstantInitializer : ConstantValueInitializer<global::PhotonDust.Rotation3DConstantInitializer, floatQ>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        Value.Value = floatQ.Identity;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.Rotation3DConstantInitializer> manager)
    {
        // The quaternion is passed straight through without conversion.
        manager.NativeModule.Value = Value;
    }
}
