// Replacement for ProtoFlux.Core: the error a runtime reports for a flow that loops into itself.

namespace ProtoFlux.Core;

public class ImpulseLoopError
{
	/// <summary>The node whose impulse closes the loop.</summary>
	public INode Node { get; }

	public int ImpulseIndex { get; }

	/// <summary>Whether the looping flow contains asynchronous operations.</summary>
	public bool IsAsync { get; }

	public ImpulseLoopError(INode node, int impulseIndex, bool isAsync)
	{
		Node = node;
		ImpulseIndex = impulseIndex;
		IsAsync = isAsync;
	}

	public override string ToString()
	{
		return $"Impulse loop at impulse {ImpulseIndex} of {Node}{(IsAsync ? " (async)" : "")}";
	}
}
