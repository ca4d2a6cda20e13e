namespace FenrefenEngine.ProtoFlux;

/// <summary>
/// An output of an object; object inputs of the same or a base type connect to it.
/// </summary>
public interface INodeObjectOutput<out T> : INodeOutput<T>, INodeOutput, IWorldElement
{
}
