/*
 * Passes a user-set force vector, default pointing up, to the native linear force module on each
 * update. The vector is converted from the override space into the target space, and the override
 * defaults to none.
 */
using PhotonDust;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public class LinearForce : ParticleSystemModule<global::PhotonDust.LinearForce>
{
	public readonly Sync<float3> Force;

	public readonly RootSpace OverrideForceSpace;

	public override bool RequiresContinuousUpdates => true;

	protected override void OnAwake()
	{
		base.OnAwake();
		Force.Value = float3.Up;
		OverrideForceSpace.Default.Value = RootSpace.DefaultSpace.Null;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.LinearForce> manager)
	{
		Slot targetSpace = manager.BindingManager.BindingSystem.TargetSpace;
		// With no override space the force is read in the target space's own axes.
		Slot space = OverrideForceSpace.Space ?? targetSpace;
		manager.NativeModule.Force = space.LocalVectorToSpace(Force.Value, targetSpace);
	}
}
