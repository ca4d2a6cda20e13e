/*
 * Copies an up vector, a minimum velocity and a velocity transition range straight to the native
 * module, with no space conversion. Up defaults to world up. The two velocity values are not set
 * on awake and keep their initial value.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

public class OrientByVelocity : ParticleSystemModule<global::PhotonDust.OrientByVelocity>
{
    public readonly Sync<float3> Up;
    public readonly Sync<float> MinimumVelocity;
    public readonly Sync<float> VelocityTransitionRange;

    protected override void OnAwake()
    {
        base.OnAwake();
        Up.Value = float3.Up;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.OrientByVelocity> manager)
    {
        manager.NativeModule.Up = Up.Value;
        manager.NativeModule.MinimumVelocity = MinimumVelocity.Value;
        manager.NativeModule.VelocityTransitionRange = VelocityTransitionRange.Value;
    }
}
