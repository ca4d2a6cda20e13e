/*
 * Sets a constant width for ribbon followers, defaulting to 1, and copies it to the native
 * module's Width on each parameter update.
 */
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class RibbonFollowerWidthConstantInitializer : ConstantValueInitializer<global::PhotonDust.RibbonFollowerWidthConstantInitializer, float>
{
	protected override void OnAwake()
	{
		base.OnAwake();
		Value.Value = 1f;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.RibbonFollowerWidthConstantInitializer> manager)
	{
		manager.NativeModule.Width = Value;
	}
}
