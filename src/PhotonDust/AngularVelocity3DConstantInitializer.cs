using Elements.Core;
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Holds one float3 value for the native 3D angular velocity initializer.
/// </summary>
public class AngularVelocity3DConstantInitializer : ConstantValueInitializer<global::PhotonDust.AngularVelocity3DConstantInitializer, float3>
{
    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.AngularVelocity3DConstantInitializer> manager)
    {
        // Degrees per second become radians per second, as for the 2D initializer.
        manager.NativeModule.Value = Value.Value * ((float)System.Math.PI / 180f);
    }
}
