using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// The node component of <see cref="CoreNodes.AsyncMethodProxy"/>: awaits the parameterless method
/// the global delegate on Method holds, then goes on with Next.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine")]
public class AsyncMethodProxy : ProtoFluxNode<CoreNodes.AsyncMethodProxy>, INodeOperation
{
	public readonly SyncRef<IGlobalValueProxy<Func<Task>>> Method;

	public readonly SyncRef<INodeOperation> Next;
}
