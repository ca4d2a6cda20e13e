// Replacement for ProtoFlux.Engine.CoreNodes (part of the runtime library): the nodes a host
// engine drives itself, here the nodes giving a value the host sets, which the engine places on an
// input to feed it a fixed value.
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Engine.CoreNodes;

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
