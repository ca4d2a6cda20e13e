/*
 * Each update drives a field with the named variables blended at the slot's position by Mode,
 * starting from DefaultValue; nothing is sampled while the drive is unlinked.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Data/Spatial/Samplers")]
public class NumericValueSpatialVariableDriver<T> : Component {
	public readonly FieldDrive<T> Drive;
	public readonly Sync<string?> VariableName;
	public readonly Sync<ValueSpatialVariableMode> Mode;
	public readonly Sync<T> DefaultValue;

	/// <summary>
	/// T must support add/subtract, scaling and lerp, which the blend modes use.
	/// </summary>
	public static bool IsValidGenericType => Coder<T>.SupportsAddSub && Coder<T>.SupportsScale && Coder<T>.SupportsLerp;

	protected override void OnCommonUpdate() {
		base.OnCommonUpdate();
		if (!Drive.IsLinkValid) {
			return;
		}
		var value = World.SampleNumericValueSpatialVariable(VariableName.Value, Slot.GlobalPosition, Mode, DefaultValue.Value);
		Drive.Target.Value = value;
	}
}
