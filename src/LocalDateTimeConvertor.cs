/*
 * Two components publish a field's DateTime, or nullable DateTime, converted to the machine's
 * local time as a raw output, and ToLocal helpers find or attach the matching convertor next to
 * the field.
 */
using Elements.Core;
using System;

namespace FenrefenEngine;

[Category("Data/Conversions")]
public class LocalDateTimeConvertor : Component
{
	public readonly RelayRef<IField<DateTime>> Source;

	public readonly RawOutput<DateTime> LocalDateTime;

	protected override void OnChanges()
	{
		base.OnChanges();
		// An unset source yields default(DateTime) rather than the previous output; ToLocalTime
		// treats an Unspecified-kind value as UTC.
		LocalDateTime.Value = ((Source.Target == null) ? default(DateTime) : Source.Target.Value.ToLocalTime());
	}
}
[Category("Data/Conversions")]
public class LocalNullableDateTimeConvertor : Component
{
	public readonly RelayRef<IField<DateTime?>> Source;

	public readonly RawOutput<DateTime?> LocalDateTime;

	protected override void OnChanges()
	{
		base.OnChanges();
		LocalDateTime.Value = ((Source.Target == null) ? default(DateTime?) : Source.Target.Value?.ToLocalTime());
	}
}
public static class LocalDateTimeConvertorHelper
{
	public static LocalDateTimeConvertor ToLocal(this IField<DateTime> field)
	{
		// Reuses a convertor on the field's nearest parent slot that already points at this field;
		// Source is assigned only when a new one had to be attached.
		LocalDateTimeConvertor component = field.FindNearestParent<Slot>().GetComponentOrAttach(out bool attached, (LocalDateTimeConvertor c) => c.Source.Target == field);
		if (attached)
		{
			component.Source.Target = field;
		}
		return component;
	}

	public static LocalNullableDateTimeConvertor ToLocal(this IField<DateTime?> field)
	{
		LocalNullableDateTimeConvertor component = field.FindNearestParent<Slot>().GetComponentOrAttach(out bool attached, (LocalNullableDateTimeConvertor c) => c.Source.Target == field);
		if (attached)
		{
			component.Source.Target = field;
		}
		return component;
	}
}
