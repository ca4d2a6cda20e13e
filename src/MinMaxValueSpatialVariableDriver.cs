/*
 * Drives MinDrive and MaxDrive with the smallest and largest values sampled from the named
 * variables at the slot's position.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Data/Spatial/Samplers")]
public class MinMaxValueSpatialVariableDriver<T> : Component {
	public readonly FieldDrive<T> MinDrive;
	public readonly FieldDrive<T> MaxDrive;
	public readonly Sync<string?> VariableName;
	
	public static bool IsValidGenericType => Coder<T>.SupportsMinMax;
	
	protected override void OnCommonUpdate() {
		base.OnCommonUpdate();

		if (!MinDrive.IsLinkValid && !MaxDrive.IsLinkValid) {
			return;
		}
		// The found flag is ignored, so with nothing in range min gets Coder<T>.MaxValue and max
		// gets Coder<T>.MinValue.
		World.SampleMinMaxValueSpatialVariable<T>(VariableName, Slot.GlobalPosition, out var min, out var max);
		if (MinDrive.IsLinkValid) {
			MinDrive.Target.Value = min;
		}
		if (MaxDrive.IsLinkValid) {
			MaxDrive.Target.Value = max;
		}
	}
}
