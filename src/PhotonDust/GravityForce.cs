/*
 * Feeds a constant downward pull into the native linear force module, the same native type that
 * LinearForce drives. On each update it scales the down vector by Gravity and converts that vector
 * from the force space into the particle system's target space.
 */
using PhotonDust;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public class GravityForce : ParticleSystemModule<global::PhotonDust.LinearForce>
{
	public const float EARTH_GRAVITY = 9.807f;

	[Range(-20f, 20f, "0.00")]
	public readonly Sync<float> Gravity;

	public readonly RootSpace OverrideForceSpace;

	/// <summary>
	/// The result depends on where the force and target spaces sit, so it is recomputed
	/// continuously rather than only when a field changes.
	/// </summary>
	public override bool RequiresContinuousUpdates => true;

	protected override void OnAwake()
	{
		base.OnAwake();
		Gravity.Value = EARTH_GRAVITY;
		// Defaults to the world root, so down means the world's down rather than the target
		// space's down.
		OverrideForceSpace.Default.Value = RootSpace.DefaultSpace.WorldRoot;
	}

	/// <summary>Pulls along the force space's down at Gravity metres per second squared.</summary>
	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.LinearForce> manager)
	{
		Slot targetSpace = manager.BindingManager.BindingSystem.TargetSpace;
		Slot space = OverrideForceSpace.Space ?? targetSpace;
		manager.NativeModule.Force = space.LocalVectorToSpace(float3.Down * Gravity.Value, targetSpace);
	}
}
