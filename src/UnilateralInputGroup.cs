namespace FenrefenEngine;

/// <summary>
/// An input group that is not tied to a hand: it reads every device bound to it.
/// </summary>
public abstract class UnilateralInputGroup : InputGroup
{
}
