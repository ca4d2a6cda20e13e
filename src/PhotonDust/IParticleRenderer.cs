/*
 * Component interface for particle renderers: set up visuals and return a slot, update visuals
 * with a submission callback, and unregister, each against a binding manager.
 */
using System;

namespace FenrefenEngine.PhotonDust
{
    public interface IParticleRenderer : IComponent
    {
        Slot SetupVisuals(ParticleSystemBindingManager manager);

        void Unregister(ParticleSystemBindingManager manager);

        void UpdateVisuals(ParticleSystemBindingManager manager, Action<IParticleRenderer> onSubmitted);
    }
}
