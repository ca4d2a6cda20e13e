/*
 * Sync element that stores the runtime IOutput a node output is mapped to.
 */
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux;

public class NodeOutput : EmptySyncElement, INodeOutput, IWorldElement
{
	public IOutput MappedOutput { get; set; }
}
