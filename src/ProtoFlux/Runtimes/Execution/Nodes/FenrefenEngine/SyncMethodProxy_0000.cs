using System;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

/// <summary>
/// The node component of <see cref="CoreNodes.SyncMethodProxy_0000{T0}"/>: calls the method the
/// global delegate on Method holds with the value of Arg0, then goes on with Next.
/// </summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/FenrefenEngine")]
public class SyncMethodProxy_0000<T0> : ProtoFluxNode<CoreNodes.SyncMethodProxy_0000<T0>>, INodeOperation where T0 : unmanaged
{
	public readonly SyncRef<INodeValueOutput<T0>> Arg0;

	public readonly SyncRef<IGlobalValueProxy<Action<T0>>> Method;

	public readonly SyncRef<INodeOperation> Next;
}
