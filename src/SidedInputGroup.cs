using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// An input group of one hand: controllers bind it only when they are on that side, and desktop
/// bindings pick the primary or secondary input by it.
/// </summary>
public abstract class SidedInputGroup : InputGroup
{
	private readonly Chirality _side;

	public override Chirality? Side => _side;

	public SidedInputGroup(Chirality side)
	{
		_side = side;
	}
}
