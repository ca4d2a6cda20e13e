/*
 * Forwards a drag value to the native angular velocity drag module; the value defaults to 1 and
 * gets a 0 to 10 range in the editor.
 */
using Elements.Core;
using Native = PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class AngularVelocityDrag : ParticleSystemModule<Native.AngularVelocityDrag>
{
	[Range(0f, 10f, "0.00")]
	public readonly Sync<float> Drag;

	protected override void OnAwake()
	{
		base.OnAwake();
		Drag.Value = 1f;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<Native.AngularVelocityDrag> manager)
	{
		manager.NativeModule.Drag = Drag;
	}
}
