/*
 * Teleport locomotion actions, with the hand they belong to given by the chirality passed to the
 * constructor.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public class TeleportInputs : SidedInputGroup
{
	public readonly DigitalAction Teleport;

	public readonly DigitalAction Backstep;

	public readonly AnalogAction TurnDelta;

	public override string Key => "TeleportLocomotion";

	public override string Name => "Teleport Locomotion";

	public override string Description => null;

	public TeleportInputs(Chirality side)
		: base(side)
	{
	}
}
