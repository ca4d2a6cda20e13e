/*
 * Drives a type field with the highest-priority sampled value at the slot's position, or
 * DefaultType when no variable contains that point.
 */
namespace FenrefenEngine;

[Category("Data/Spatial/Samplers")]
public class TypeSpatialVariableDriver : Component {
    public readonly DriveRef<SyncType> Drive;
    public readonly Sync<string?> VariableName;
    public readonly SyncType DefaultType;
    
    protected override void OnCommonUpdate() {
        base.OnCommonUpdate();

        if (!Drive.IsLinkValid) {
            return;
        }
        Drive.Target.Value = World.SampleHighestPrioritySpatialVariable(VariableName, Slot.GlobalPosition, DefaultType);
    }
}
