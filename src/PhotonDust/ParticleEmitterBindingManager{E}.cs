/*
 * Binds one native PhotonDust emitter to the binding-side emitter that configures it. Parameter
 * updates hand the native emitter and the binding system's target space to the binding emitter.
 * Removal detaches the native emitter from the owning native system. Each emission-count update
 * copies the binding emitter's count onto the native emitter.
 */
using PhotonDust;
using System;
using Elements.Assets;
using Elements.Core;

#nullable enable
namespace FenrefenEngine.PhotonDust
{
    public class ParticleEmitterBindingManager<E> : ParticleEmitterBindingManager where E : global::PhotonDust.ParticleEmitter
    {
        public E NativeEmitter { get; private set; }
        public IParticleSystemEmitter<E> BindingEmitter { get; private set; }

        public override IParticleSystemSubsystem Subsystem => BindingEmitter;

        public override int Index
        {
            set
            {
                
            }
        }

        public ParticleEmitterBindingManager(ParticleSystemBindingManager bindingManager, E nativeEmitter, IParticleSystemEmitter<E> bindingEmitter) : base(bindingManager, bindingEmitter)
        {
            // Both properties are assigned before UpdateParameters so that any parameter push it
            // triggers can reach both the native and the binding emitter.
            NativeEmitter = nativeEmitter;
            BindingEmitter = bindingEmitter;
            UpdateParameters();
        }

        protected override void OnUpdateParameters()
        {
            BindingEmitter.UpdateParameters(NativeEmitter, this.BindingManager.BindingSystem.TargetSpace);
        }

        protected override void OnRemove()
        {
            this.BindingManager.NativeSystem.RemoveEmitter(NativeEmitter);
        }

        public override void UpdateEmissionCount()
        {
            // Once removed, the native emitter has been taken out of the native system, so no
            // count is written to it.
            if (this.IsRemoved)
                return;
            NativeEmitter.WantsToEmitCount = this.BindingEmitter.ConsumeEmissionCount();
        }
    }
}
