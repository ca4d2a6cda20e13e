/*
 * Enum choosing the Main simulation, which is zero and the default, or Haptic.
 */
namespace FenrefenEngine
{
	public enum SimulationType
	{
		Main,
		Haptic
	}
}
