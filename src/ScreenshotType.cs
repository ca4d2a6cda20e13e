/*
 * Enum of three screenshot kinds: Mono, which is zero, Stereo and Mono360.
 */
namespace FenrefenEngine
{
    public enum ScreenshotType
	{
		Mono,
		Stereo,
		Mono360
	}
}
