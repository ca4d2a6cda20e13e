namespace FenrefenEngine;

/// <summary>
/// How the two eyes' images share one texture. Horizontal puts the left eye in the left half and
/// Vertical puts it in the top half; the Inverted forms swap the eyes. Zero is a mono image.
/// </summary>
public enum StereoLayout
{
	None,
	Horizontal,
	HorizontalInverted,
	Vertical,
	VerticalInverted
}
