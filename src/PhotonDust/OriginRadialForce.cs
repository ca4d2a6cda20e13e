/*
 * Binds the native origin radial force module; all settings and conversions come from
 * RadialForceBase.
 */
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class OriginRadialForce : RadialForceBase<global::PhotonDust.OriginRadialForce>
{
}
