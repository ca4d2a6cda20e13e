/*
 * Generic counterpart of NodeOutput that likewise stores only the mapped runtime IOutput.
 */
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux;

public class NodeOutput<T> : EmptySyncElement, INodeOutput<T>, INodeOutput, IWorldElement
{
	public IOutput MappedOutput { get; set; }
}
