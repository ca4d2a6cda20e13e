/*
 * Attaches a BooleanValueDriver to a slot, points it at the given field, drives its State from
 * another boolean field, and returns the driver.
 */
using Elements.Core;

namespace FenrefenEngine;

public static class BooleanValueDriverExtensions
{
	/// <summary>
	/// Inverts a boolean: a true state writes false and a false state writes true.
	/// </summary>
	public static BooleanValueDriver<bool> DriveInverted(this IField<bool> field, IField<bool> state, Slot slot = null)
	{
		return field.DriveFromBool(state, onTrue: false, onFalse: true, slot);
	}

	public static BooleanValueDriver<T> DriveFromBool<T>(this IField<T> field, IField<bool> state, T onTrue, T onFalse, Slot slot = null)
	{
		// Without an explicit slot, the driver goes on the nearest slot above the field.
		if (slot == null)
		{
			slot = field.FindNearestParent<Slot>();
		}
		BooleanValueDriver<T> booleanValueDriver = slot.AttachComponent<BooleanValueDriver<T>>();
		booleanValueDriver.TargetField.Target = field;
		booleanValueDriver.FalseValue.Value = onFalse;
		booleanValueDriver.TrueValue.Value = onTrue;
		// State is itself driven by the source field, so later changes there carry through to the
		// target.
		booleanValueDriver.State.DriveFrom(state);
		return booleanValueDriver;
	}

	/// <summary>
	/// This overload always uses the field's nearest parent slot and assigns both outputs through
	/// LocaleHelper instead of as plain strings.
	/// </summary>
	public static BooleanValueDriver<string> DriveFromBool(this IField<string> field, IField<bool> state, LocaleString onTrue, LocaleString onFalse)
	{
		BooleanValueDriver<string> booleanValueDriver = field.FindNearestParent<Slot>().AttachComponent<BooleanValueDriver<string>>();
		booleanValueDriver.TargetField.Target = field;
		LocaleHelper.AssignLocaleString(booleanValueDriver.FalseValue, onFalse);
		LocaleHelper.AssignLocaleString(booleanValueDriver.TrueValue, onTrue);
		booleanValueDriver.State.DriveFrom(state);
		return booleanValueDriver;
	}
}
