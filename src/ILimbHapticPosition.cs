/*
 * Haptic position on a limb, given as a side, a position along the limb and an angle around it.
 */
using Elements.Data;
using Renderite.Shared;

namespace FenrefenEngine;

[DataModelType]
public interface ILimbHapticPosition
{
	Chirality Side { get; }

	float PositionAlong { get; }

	float AngleAround { get; }
}
