/*
 * Enum choosing the left or right controller; Left is zero, so it is the default.
 */
namespace FenrefenEngine
{
	public enum PrimaryLocomotionController
	{
		Left,
		Right
	}
}
