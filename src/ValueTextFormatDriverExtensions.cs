/*
 * Attaches a ValueTextFormatDriver to the nearest parent slot of the target string field and wires
 * its source, format and text.
 */
#nullable enable

namespace FenrefenEngine;

public static class ValueTextFormatDriverExtensions
{
	public static ValueTextFormatDriver<T> DriveFrom<T>(this IField<string> target, IField<T> source, string format)
	{
		ValueTextFormatDriver<T> valueTextFormatDriver = target.FindNearestParent<Slot>().AttachComponent<ValueTextFormatDriver<T>>();
		valueTextFormatDriver.Source.Target = source;
		valueTextFormatDriver.Format.Value = format;
		valueTextFormatDriver.Text.Target = target;
		// The driver is returned so the caller can change or remove it later.
		return valueTextFormatDriver;
	}
}
