/*
 * Wraps the native pivot module, which has no synced settings, so parameter updates send nothing.
 */
namespace FenrefenEngine.PhotonDust;

public class PivotModule : ParticleSystemModule<global::PhotonDust.PivotModule>
{
    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.PivotModule> manager)
    {
    }
}
