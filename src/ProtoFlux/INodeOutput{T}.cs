namespace FenrefenEngine.ProtoFlux;

/// <summary>
/// An output of a node giving values of T. Covariant, so an output of a derived type may feed an
/// input of its base type.
/// </summary>
public interface INodeOutput<out T> : INodeOutput, IWorldElement
{
}
