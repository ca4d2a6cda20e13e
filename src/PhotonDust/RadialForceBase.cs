/*
 * Holds the settings shared by radial force modules and copies them to the native module on every
 * update. Force, distances and force limits are converted as scales from the override space into
 * the target space, and the mode is copied as is. The distance and force limits default to
 * unbounded.
 */
using PhotonDust;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public abstract class RadialForceBase<T> : ParticleSystemModule<T> where T : global::PhotonDust.RadialForceBase, new()
{
	[Range(-10f, 10f, "0.00")]
	public readonly Sync<float> Force;

	public readonly Sync<RadialForceMode> Mode;

	public readonly Sync<float> MinDistance;

	public readonly Sync<float> MaxDistance;

	public readonly Sync<float> MinForce;

	public readonly Sync<float> MaxForce;

	public readonly RootSpace OverrideForceSpace;

	public override bool RequiresContinuousUpdates => true;

	protected override void OnAwake()
	{
		base.OnAwake();
		Force.Value = 1f;
		Mode.Value = RadialForceMode.DistanceFromCenter;
		MinDistance.Value = 0f;
		// Infinite maximum distance and force, with negative infinite minimum force, leave the
		// ranges unbounded until the user sets them.
		MaxDistance.Value = float.PositiveInfinity;
		MinForce.Value = float.NegativeInfinity;
		MaxForce.Value = float.PositiveInfinity;
		OverrideForceSpace.Default.Value = RootSpace.DefaultSpace.Null;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		// Points the local-space option at this module's own slot, so choosing local space makes
		// the force follow that slot.
		OverrideForceSpace.LocalSpace.Target = Slot;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<T> manager)
	{
		Slot targetSpace = manager.BindingManager.BindingSystem.TargetSpace;
		// If no override space resolves, the target space is used, and the conversions then stay
		// within that one space.
		Slot space = OverrideForceSpace.Space ?? targetSpace;
		manager.NativeModule.Force = space.LocalScaleToSpace(Force.Value, targetSpace);
		manager.NativeModule.Mode = Mode.Value;
		manager.NativeModule.MinDistance = space.LocalScaleToSpace(MinDistance.Value, targetSpace);
		manager.NativeModule.MaxDistance = space.LocalScaleToSpace(MaxDistance.Value, targetSpace);
		manager.NativeModule.MinForce = space.LocalScaleToSpace(MinForce.Value, targetSpace);
		manager.NativeModule.MaxForce = space.LocalScaleToSpace(MaxForce.Value, targetSpace);
	}
}
