/*
 * Extension that attaches a MultiValueTextFormatDriver to the nearest parent slot of a string
 * field, then points its Text drive at that field. Sources are appended in argument order, so the
 * first source is {0} in the format, the second {1}, and so on.
 */
namespace FenrefenEngine;

public static class MultiValueTextFormatDriverHelper
{
	public static MultiValueTextFormatDriver DriveFormatted(this IField<string> field, string format, params IField[] sources)
	{
		MultiValueTextFormatDriver multiValueTextFormatDriver = field.FindNearestParent<Slot>().AttachComponent<MultiValueTextFormatDriver>();
		multiValueTextFormatDriver.Text.Target = field;
		multiValueTextFormatDriver.Format.Value = format;
		foreach (IField item in sources)
		{
			multiValueTextFormatDriver.Sources.Add(item);
		}
		return multiValueTextFormatDriver;
	}
}
