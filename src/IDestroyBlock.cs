namespace FenrefenEngine;

/// <summary>
/// A held item under an enabled destroy block is not destroyed with the grabbed objects; it stays held.
/// </summary>
public interface IDestroyBlock : IInteractionBlock
{
}
