/*
 * Extends the shared radial settings with a movable center. The center is converted as a point
 * into the target space after the base class has set the scalar values.
 */
using Elements.Data;
using PhotonDust;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public class RadialForce : RadialForceBase<global::PhotonDust.RadialForce>
{
	public readonly Sync<float3> Center;

	public override int Version => 1;

	protected override void OnAwake()
	{
		base.OnAwake();
		Center.Value = float3.Zero;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.RadialForce> manager)
	{
		base.UpdateParameters(manager);
		Slot targetSpace = manager.BindingManager.BindingSystem.TargetSpace;
		Slot space = OverrideForceSpace.Space ?? targetSpace;
		// A point conversion, unlike the base class's scale conversions, also accounts for the
		// force space's position.
		manager.NativeModule.Center = space.LocalPointToSpace(Center.Value, targetSpace);
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Data saved at version 0 is remapped only after loading completes, so Mode holds its
		// stored value by then; DirectionFromOrigin becomes DirectionFromCenter.
		if (control.GetTypeVersion(GetType()) == 0)
		{
			control.OnLoaded(this, delegate
			{
				if (Mode.Value == global::PhotonDust.RadialForceMode.DirectionFromOrigin)
				{
					Mode.Value = global::PhotonDust.RadialForceMode.DirectionFromCenter;
				}
			});
		}
	}
}
