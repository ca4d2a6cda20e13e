namespace FenrefenEngine;

/// <summary>
/// Grabbers don't grab from a slot with an enabled grab block, nor search above it.
/// </summary>
public interface IGrabBlock : IInteractionBlock
{
}
