/*
 * Adds only the INodeObjectOutput<T> interface to NodeOutput<T>, with no behavior of its own.
 */
namespace FenrefenEngine.ProtoFlux;

public class NodeObjectOutput<T> : NodeOutput<T>, INodeObjectOutput<T>, INodeOutput<T>, INodeOutput, IWorldElement
{
}
