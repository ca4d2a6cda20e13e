/*
 * Hooks up the native thread-diagnostic color module. It has no parameters, so its update writes
 * nothing.
 */
using Native = PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class ColorByThreadDiagnosticModule : ParticleSystemModule<Native.ColorByThreadDiagnosticModule>
{
	public override void UpdateParameters(ParticleModuleBindingManager<Native.ColorByThreadDiagnosticModule> manager)
	{
	}
}
