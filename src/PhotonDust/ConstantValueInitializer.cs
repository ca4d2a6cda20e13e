/*
 * Base for modules driven by one synced value of the unmanaged type V.
 */
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public abstract class ConstantValueInitializer<M, V> : ParticleSystemModule<M> where M : ParticleModule, new() where V : unmanaged
{
    public readonly Sync<V> Value;
}
