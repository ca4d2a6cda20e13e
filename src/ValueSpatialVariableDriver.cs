/*
 * Drives a field with the highest-priority sampled value at the slot's position, falling back to
 * DefaultValue when no variable contains that point; skipped while unlinked.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Data/Spatial/Samplers")]
public class ValueSpatialVariableDriver<T> : Component {
    public readonly FieldDrive<T> Drive;
    public readonly Sync<string?> VariableName;
    public readonly Sync<T> DefaultValue;
    
    public static bool IsValidGenericType => Coder<T>.IsSupported;
    
    protected override void OnCommonUpdate() {
        base.OnCommonUpdate();

        if (!Drive.IsLinkValid) {
            return;
        }
        Drive.Target.Value = World.SampleHighestPrioritySpatialVariable(VariableName, Slot.GlobalPosition, DefaultValue.Value);
    }
}
