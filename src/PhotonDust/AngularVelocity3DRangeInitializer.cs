using Elements.Core;
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Holds float3 bounds for the native 3D angular velocity range initializer.
/// </summary>
public class AngularVelocity3DRangeInitializer : RangeValueInitializer<global::PhotonDust.AngularVelocity3DRangeInitializer, float3>
{
}
