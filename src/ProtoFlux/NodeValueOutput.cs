/*
 * Typed node output limited to unmanaged types that adds only the INodeValueOutput<T> interface.
 */
namespace FenrefenEngine.ProtoFlux;

public class NodeValueOutput<T> : NodeOutput<T>, INodeValueOutput<T>, INodeOutput<T>, INodeOutput, IWorldElement where T : unmanaged
{
}
