/*
 * Copies a single drag value, default 1, into the native velocity drag module on each parameter
 * update.
 */
using PhotonDust;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public class VelocityDrag : ParticleSystemModule<global::PhotonDust.VelocityDrag>
{
	[Range(0f, 10f, "0.00")]
	public readonly Sync<float> Drag;

	protected override void OnAwake()
	{
		base.OnAwake();
		Drag.Value = 1f;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.VelocityDrag> manager)
	{
		// No clamp is applied here, so the stored value reaches the native module unchanged.
		manager.NativeModule.Drag = Drag;
	}
}
