using Elements.Core;
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Holds float3 bounds for the native 3D angular velocity range initializer.
/// </summary>
public class AngularVelocity3DRangeInitializer : RangeValueInitializer<global::PhotonDust.AngularVelocity3DRangeInitializer, float3>
{
    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.AngularVelocity3DRangeInitializer> manager)
    {
        // Degrees per second become radians per second, as for the 2D initializer.
        manager.NativeModule.MinValue = MinValue.Value * ((float)System.Math.PI / 180f);
        manager.NativeModule.MaxValue = MaxValue.Value * ((float)System.Math.PI / 180f);
    }
}
