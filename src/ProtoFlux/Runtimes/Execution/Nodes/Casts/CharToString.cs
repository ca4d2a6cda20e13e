/*
 * Exposes an object output of string, fed by one char input. Char is unmanaged, so it arrives
 * through INodeValueOutput.
 */
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Casts;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Casts;

/// <summary>The node component of <see cref="RuntimeNodes.CharToString"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Casts")]
public class CharToString : ProtoFluxNode<RuntimeNodes.CharToString>, INodeObjectOutput<string>
{
	public readonly SyncRef<INodeValueOutput<char>> Input;
}
