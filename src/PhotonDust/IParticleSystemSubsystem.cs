/*
 * Component interface shared by particle subsystems: a continuous-update flag, a method that
 * allocates a subsystem binding manager from a system manager, and three events that each pass the
 * subsystem itself.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine.PhotonDust
{
    public interface IParticleSystemSubsystem : IComponent
    {
        bool RequiresContinuousUpdates { get; }

        ParticleSubsystemBindingManager AllocateModule(ParticleSystemBindingManager systemManager);

        event Action<IParticleSystemSubsystem> ParametersUpdated;

        event Action<IParticleSystemSubsystem> SubsystemDestroyed;

        event Action<IParticleSystemSubsystem> ActiveStateChanged;
    }
}
