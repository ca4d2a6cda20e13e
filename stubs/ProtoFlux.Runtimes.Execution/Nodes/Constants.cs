// Replacement for ProtoFlux.Runtimes.Execution.Nodes: nodes that give a value their host sets, the
// nodes the engine places on an input to feed it a fixed value.
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

[NodeCategory("Core")]
public class ValueConstant<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public T Value;

	protected override T Compute(ExecutionContext context) => Value;
}

[NodeCategory("Core")]
public class ObjectConstant<T> : ObjectFunctionNode<ExecutionContext, T>
{
	public T Value;

	protected override T Compute(ExecutionContext context) => Value;
}
