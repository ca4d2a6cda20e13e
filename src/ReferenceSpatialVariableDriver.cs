/*
 * Drives a reference with the highest-priority sampled value at the slot's position, or
 * DefaultTarget's target when no variable contains that point.
 */
namespace FenrefenEngine;

[Category("Data/Spatial/Samplers")]
public class ReferenceSpatialVariableDriver<T> : Component where T : class, IWorldElement {
	public readonly RefDrive<T> Drive;
	public readonly Sync<string?> VariableName;
	public readonly SyncRef<T> DefaultTarget;

	protected override void OnCommonUpdate() {
		base.OnCommonUpdate();
		
		if (!Drive.IsLinkValid) {
			return;
		}
		Drive.Target.Target = World.SampleHighestPrioritySpatialVariable(VariableName, Slot.GlobalPosition, DefaultTarget.Target);
	}
}
