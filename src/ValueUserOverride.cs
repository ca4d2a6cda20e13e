/*
 * Drives a field so each user sees their own override or the shared default, and routes writes to
 * the driven field into the local user's override or into the default.
 */
using System.Runtime.CompilerServices;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class ValueUserOverride<T> : ValueOverrideBase<T>
{
	public readonly FieldDrive<T> Target;

	protected override void OnAwake()
	{
		base.OnAwake();
		Override @override = null;
		// A write goes to the local user's override if one exists; otherwise it creates one when
		// CreateOverrideOnWrite is on, or else replaces the default for everyone.
		Target.SetupValueSetHook(delegate(IField<T> field, T value)
		{
			@override = GetOverrideForUser(base.LocalUser);
			if (@override == null)
			{
				if (CreateOverrideOnWrite.Value)
				{
					SetOverride(base.LocalUser, value);
				}
				else
				{
					Default.Value = value;
				}
			}
			else
			{
				@override.Value.Value = value;
			}
			field.Value = value;
		});
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (Target.IsLinkValid)
		{
			Override overrideForUser = GetOverrideForUser(base.LocalUser);
			if (overrideForUser == null)
			{
				Target.Target.Value = Default.Value;
			}
			else
			{
				Target.Target.Value = overrideForUser.Value.Value;
			}
		}
	}

	protected override void OnDestroy()
	{
		if (Target.Target == null)
		{
			return;
		}
		// On destroy the field is left holding the default value.
		Target.Target.Value = (T)Default;
	}
}
