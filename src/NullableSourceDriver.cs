/*
 * Mirrors a nullable source field into two driven fields: the value, which falls back to
 * DefaultValue while the source is null, and a flag for whether the source holds a value.
 * OnChanges pushes the source outward. The hooks set up in OnAwake send writes on either driven
 * field back into the source. They do this only when WriteBack is on and the source is not a
 * direct-access-only conflicting element.
 */
using Elements.Core;
using FenrefenEngine;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class NullableSourceDriver<T> : Component where T : struct
{
	public readonly RelayRef<IField<T?>> Source;

	public readonly FieldDrive<T> Value;

	public readonly FieldDrive<bool> HasValue;

	public readonly Sync<T> DefaultValue;

	public readonly Sync<bool> WriteBack;

	public readonly Sync<bool> UpdateDefaultValue;

	protected override void OnAwake()
	{
		base.OnAwake();
		Value.SetupValueSetHook(delegate(IField<T> field, T value)
		{
			if (WriteBack.Value && Source.Target != null && !(Source.Target is ConflictingSyncElement conflictingSyncElement && conflictingSyncElement.DirectAccessOnly))
			{
				// With no flag target, the write counts as having a value and goes straight to the
				// source; otherwise a null source stays null and the value only becomes the new
				// default.
				if (HasValue.Target?.Value ?? true)
				{
					Source.Target.Value = value;
				}
				else if (UpdateDefaultValue.Value)
				{
					DefaultValue.Value = value;
				}
				Value.Target.Value = value;
			}
		});
		HasValue.SetupValueSetHook(delegate(IField<bool> field, bool value)
		{
			if (WriteBack.Value && Source.Target != null && !(Source.Target is ConflictingSyncElement conflictingSyncElement && conflictingSyncElement.DirectAccessOnly))
			{
				if (!value)
				{
					// The current value is kept as the default before nulling the source, so
					// setting the flag true again restores it.
					if (Value.Target != null && UpdateDefaultValue.Value)
					{
						DefaultValue.Value = Value.Target.Value;
					}
					Source.Target.Value = null;
				}
				else if (!Source.Target.Value.HasValue)
				{
					Source.Target.Value = DefaultValue.Value;
				}
				HasValue.Target.Value = value;
			}
		});
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		T? sourceValue = Source.Target?.Value;
		if (Value.IsLinkValid)
		{
			T value = sourceValue.HasValue ? sourceValue.GetValueOrDefault() : DefaultValue.Value;
			Value.Target.Value = value;
		}
		if (HasValue.IsLinkValid)
		{
			HasValue.Target.Value = sourceValue.HasValue;
		}
	}
}
