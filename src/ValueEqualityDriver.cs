/*
 * Drives a boolean field with whether a watched field equals a fixed reference value, optionally
 * inverted. Approximate comparison is on by default but applies only when the value type's coder
 * supports it; otherwise the default equality comparer decides.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class ValueEqualityDriver<T> : Component
{
	public readonly RelayRef<IField<T>> TargetValue;

	public readonly Sync<T> Reference;

	public readonly FieldDrive<bool> Target;

	public readonly Sync<bool> Invert;

	public readonly Sync<bool> UseApproximateComparison;

	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	protected override void OnAwake()
	{
		base.OnAwake();
		UseApproximateComparison.Value = true;
	}

	protected override void OnChanges()
	{
		if (!Target.IsLinkValid)
		{
			return;
		}
		// An unset watched field is compared as default(T), e.g. 0 for numbers, so a reference of
		// 0 then gives true.
		T targetValue = default(T);
		if (TargetValue.Target != null)
		{
			targetValue = TargetValue.Target.Value;
		}
		bool isEqual = false;
		isEqual = ((!UseApproximateComparison.Value || !Coder<T>.SupportsApproximateComparison) ? EqualityComparer<T>.Default.Equals(targetValue, Reference.Value) : Coder<T>.Approximately(targetValue, Reference.Value));
		// Invert flips the result, so equal values write false.
		Target.Target.Value = (Invert.Value ? (!isEqual) : isEqual);
	}
}
public static class ValueEqualityDriverHelper
{
	public static ValueEqualityDriver<T> DriveByEquality<T>(this IField<bool> field, IField<T> value, T reference, bool invert = false)
	{
		// Attaches a new driver on the field's nearest slot; approximate comparison keeps its
		// default.
		ValueEqualityDriver<T> valueEqualityDriver = field.FindNearestParent<Slot>().AttachComponent<ValueEqualityDriver<T>>();
		valueEqualityDriver.Target.Target = field;
		valueEqualityDriver.TargetValue.Target = value;
		valueEqualityDriver.Reference.Value = reference;
		valueEqualityDriver.Invert.Value = invert;
		return valueEqualityDriver;
	}
}
