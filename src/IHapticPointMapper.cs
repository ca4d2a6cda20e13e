/*
 * Maps haptic points for a manager and removes a single point's mapping, with an integer Priority.
 */
namespace FenrefenEngine;

public interface IHapticPointMapper
{
	int Priority { get; }

	void UpdateHapticPointMapping(HapticManager manager);

	void RemoveHapticPointMapping(HapticPoint point);
}
