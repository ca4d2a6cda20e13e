/*
 * Generic subsystem interface: update parameters from an emitter and a target space slot, and
 * consume an emission count.
 */
namespace FenrefenEngine.PhotonDust
{
    public interface IParticleSystemEmitter<E> : IParticleSystemSubsystem
    {
        void UpdateParameters(E emitter, Slot targetSpace);

        int ConsumeEmissionCount();
    }
}
