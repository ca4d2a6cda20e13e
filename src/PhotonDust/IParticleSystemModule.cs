namespace FenrefenEngine.PhotonDust
{
    /// <summary>
    /// global:: reaches the outer PhotonDust namespace, which the enclosing
    /// FenrefenEngine.PhotonDust would otherwise shadow.
    /// </summary>
    public interface IParticleSystemModule<M> : IParticleSystemSubsystem where M : global::PhotonDust.ParticleModule
    {
        void UpdateParameters(ParticleModuleBindingManager<M> manager);
    }
}
