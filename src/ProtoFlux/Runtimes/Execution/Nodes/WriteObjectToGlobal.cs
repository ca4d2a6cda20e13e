using FenrefenEngine.ProtoFlux.CoreNodes;
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;

/// <summary>The node component of <see cref="RuntimeNodes.WriteObjectToGlobal{C, T}"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes")]
public class WriteObjectToGlobal<C, T> : ProtoFluxNode<RuntimeNodes.WriteObjectToGlobal<C, T>>, INodeOperation, IGlobalRefWrite where C : FenrefenEngineContext
{
	public readonly SyncRef<IGlobalValueProxy<T>> Target;

	public readonly SyncRef<INodeObjectOutput<T>> Value;

	public readonly SyncRef<INodeOperation> OnWritten;

	public readonly SyncRef<INodeOperation> OnFail;

	/// <summary>The proxy of the global written to; another proxy must hold a T.</summary>
	public IGlobalValueProxy GlobalProxy
	{
		get => Target.Target;
		set => Target.Target = (IGlobalValueProxy<T>)value;
	}
}
