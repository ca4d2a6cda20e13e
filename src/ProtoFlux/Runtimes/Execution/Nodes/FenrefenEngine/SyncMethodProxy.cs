using System;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// The node component of <see cref="CoreNodes.SyncMethodProxy"/>: calls the parameterless method
/// the global delegate on Method holds, then goes on with Next.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine")]
public class SyncMethodProxy : ProtoFluxNode<CoreNodes.SyncMethodProxy>, INodeOperation
{
	public readonly SyncRef<IGlobalValueProxy<Action>> Method;

	public readonly SyncRef<INodeOperation> Next;
}
