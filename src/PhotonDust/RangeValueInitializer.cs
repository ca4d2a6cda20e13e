/*
 * Base for modules driven by a synced minimum and maximum of the unmanaged type V.
 */
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public abstract class RangeValueInitializer<M, V> : ParticleSystemModule<M> where M : ParticleModule, new() where V : unmanaged
{
    public readonly Sync<V> MinValue;

    public readonly Sync<V> MaxValue;
}
