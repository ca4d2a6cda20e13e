/*
 * Writes a boolean spatial-variable sample into a driven field on every common update, sampling at
 * this slot's global position using the configured name, mode and fallback default.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Data/Spatial/Samplers")]
public class BooleanSpatialVariableDriver : Component
{
    public readonly FieldDrive<bool> Drive;

    public readonly Sync<string> VariableName;

    public readonly Sync<BooleanSpatialVariableMode> Mode;

    public readonly Sync<bool> DefaultValue;

    protected override void OnCommonUpdate()
    {
        base.OnCommonUpdate();
        if (Drive.IsLinkValid)
        {
            // Sampling runs only while the drive is linked, so an unlinked driver does no work.
            bool value = ValueSpatialVariableHelper.SampleBooleanSpatialVariable(World, VariableName, Slot.GlobalPosition, Mode, DefaultValue);
            Drive.Target.Value = value;
        }
    }
}
