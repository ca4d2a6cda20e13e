/*
 * Defines a per-side input group for grab-world locomotion with a digital grab action and an
 * analog turn-delta action.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public class GrabWorldInputs : SidedInputGroup
{
	public readonly DigitalAction Grab;

	public readonly AnalogAction TurnDelta;

	public override string Key => "GrabWorldLocomotion";

	public override string Name => "Grab World Locomotion";

	public override string Description => null;

	public GrabWorldInputs(Chirality side)
		: base(side)
	{
	}
}
