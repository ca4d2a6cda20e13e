/*
 * Wraps the native rotation simulator module, which takes no settings from this side, so its
 * parameter update is empty.
 */
namespace FenrefenEngine.PhotonDust;

public class RotationSimulatorModule : ParticleSystemModule<global::PhotonDust.RotationSimulatorModule>
{
    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.RotationSimulatorModule> manager)
    {
    }
}
