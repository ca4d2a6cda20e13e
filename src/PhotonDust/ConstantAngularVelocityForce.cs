/*
 * Passes a three-component angular force to the native constant angular velocity force module. It
 * defaults to 10 on the Z component only.
 */
using Elements.Core;
using Native = PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class ConstantAngularVelocityForce : ParticleSystemModule<Native.ConstantAngularVelocityForce>
{
	public readonly Sync<float3> Force;

	protected override void OnAwake()
	{
		base.OnAwake();
		Force.Value = new float3(0f, 0f, 10f);
	}

	public override void UpdateParameters(ParticleModuleBindingManager<Native.ConstantAngularVelocityForce> manager)
	{
		manager.NativeModule.Force = Force;
	}
}
