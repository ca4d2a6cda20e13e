using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// One value of a <see cref="DataPreset"/>: applying the preset writes PresetValue into the
/// target field, and the preset counts as active while the field holds that value. The target's
/// changes reach the preset through this entry.
/// </summary>
[Category(new string[] { "Data/Presets" })]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class DataPresetValue<T> : Component, IDataPresetEntry
{
	public readonly RelayRef<IField<T>> TargetField;

	public readonly Sync<T> PresetValue;

	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	public bool IsValidEntry => TargetField.Target != null;

	public bool IsTargetSet => TargetField.Target != null && EqualityComparer<T>.Default.Equals(TargetField.Target.Value, PresetValue.Value);

	public void SetTarget()
	{
		if (TargetField.Target != null)
		{
			TargetField.Target.Value = PresetValue.Value;
		}
	}

	/// <summary>
	/// Takes the target's current value as the preset's.
	/// </summary>
	public void SetValue()
	{
		if (TargetField.Target != null)
		{
			PresetValue.Value = TargetField.Target.Value;
		}
	}
}
