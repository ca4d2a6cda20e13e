using Elements.Core;
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Holds one float3 value for the native 3D angular velocity initializer.
/// </summary>
public class AngularVelocity3DConstantInitializer : ConstantValueInitializer<global::PhotonDust.AngularVelocity3DConstantInitializer, float3>
{
}
