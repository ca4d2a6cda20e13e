namespace FenrefenEngine.ProtoFlux;

/// <summary>
/// An output of an unmanaged value; value inputs of the same type connect to it.
/// </summary>
public interface INodeValueOutput<T> : INodeOutput<T>, INodeOutput, IWorldElement where T : unmanaged
{
}
