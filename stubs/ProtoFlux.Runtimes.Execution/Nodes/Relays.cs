// Replacement for ProtoFlux.Runtimes.Execution.Nodes: relays, evaluation points, references to
// nodes, global writes, sequences and value equality, the general nodes the engine names.
using System.Collections.Generic;
using System.Threading.Tasks;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

/// <summary>Passes its input on unchanged.</summary>
[NodeCategory("Core")]
public class ValueRelay<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> Input;

	protected override T Compute(ExecutionContext context) => Input.Evaluate(context);
}

[NodeCategory("Core")]
public class ObjectRelay<T> : ObjectFunctionNode<ExecutionContext, T>
{
	public ObjectInput<T> Input;

	protected override T Compute(ExecutionContext context) => Input.Evaluate(context);
}

/// <summary>A relay whose value may change at any time, so nodes listening through it are run every update.</summary>
[NodeCategory("Core")]
[ContinuouslyChanging]
public class ContinuouslyChangingValueRelay<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueInput<T> Input;

	protected override T Compute(ExecutionContext context) => Input.Evaluate(context);
}

[NodeCategory("Core")]
[ContinuouslyChanging]
public class ContinuouslyChangingObjectRelay<T> : ObjectFunctionNode<ExecutionContext, T>
{
	public ObjectInput<T> Input;

	protected override T Compute(ExecutionContext context) => Input.Evaluate(context);
}

/// <summary>Passes the flow on to Next.</summary>
[NodeCategory("Core")]
public class ContinuationRelay : ActionNode<ExecutionContext>
{
	public Continuation Next;

	protected override IOperation Run(ExecutionContext context) => Next.Target;
}

/// <summary>Runs its target as a flow of its own, which ends the flow that reached it.</summary>
[NodeCategory("Core")]
public class CallRelay : ActionNode<ExecutionContext>
{
	public Call Target;

	protected override IOperation Run(ExecutionContext context)
	{
		Target.Execute(context);
		return null;
	}
}

/// <summary>Awaits its target as a flow of its own, which ends the flow that reached it.</summary>
[NodeCategory("Core")]
public class AsyncCallRelay : Node, IAsyncOperation
{
	public AsyncCall Target;

	INode IOperation.OwnerNode => this;

	bool IOperation.IsAsync => true;

	async Task<IOperation> IAsyncOperation.ExecuteAsync(ExecutionContext context)
	{
		await Target.ExecuteAsync(context);
		return null;
	}
}

/// <summary>Runs each call in turn, each as a flow of its own.</summary>
[NodeCategory("Flow")]
public class Sequence : ActionNode<ExecutionContext>
{
	public readonly CallList Calls = new CallList();

	protected override IOperation Run(ExecutionContext context)
	{
		for (int i = 0; i < Calls.Count; i++)
		{
			Calls[i].Execute(context);
		}
		return null;
	}
}

/// <summary>Gives the node it refers to as its value.</summary>
[NodeCategory("Core")]
public class ReferenceToOutput<T> : ObjectFunctionNode<ExecutionContext, T> where T : class, INode
{
	public NodeReference<T> Reference;

	protected override T Compute(ExecutionContext context) => Reference.Target;
}

/// <summary>A point where what is connected to Input can be evaluated on request.</summary>
[NodeCategory("Core")]
public class ValueEvaluationPoint<T> : VoidNode<ExecutionContext> where T : unmanaged
{
	public ValueInput<T> Input;
}

[NodeCategory("Core")]
public class ObjectEvaluationPoint<T> : VoidNode<ExecutionContext>
{
	public ObjectInput<T> Input;
}

/// <summary>Writes Value into the global Target refers to; continues with OnWritten or OnFail.</summary>
[NodeCategory("Variables")]
public class WriteValueToGlobal<C, T> : ActionNode<C> where C : ExecutionContext where T : unmanaged
{
	public readonly GlobalRef<T> Target;

	public ValueInput<T> Value;

	public Continuation OnWritten;

	public Continuation OnFail;

	public WriteValueToGlobal()
	{
		Target = new GlobalRef<T>(this, 0);
	}

	protected override IOperation Run(C context)
	{
		bool written = Runtime is ExecutionRuntime<C> runtime && runtime.WriteGlobal(Target.Global, Value.Evaluate(context));
		return written ? OnWritten.Target : OnFail.Target;
	}
}

[NodeCategory("Variables")]
public class WriteObjectToGlobal<C, T> : ActionNode<C> where C : ExecutionContext
{
	public readonly GlobalRef<T> Target;

	public ObjectInput<T> Value;

	public Continuation OnWritten;

	public Continuation OnFail;

	public WriteObjectToGlobal()
	{
		Target = new GlobalRef<T>(this, 0);
	}

	protected override IOperation Run(C context)
	{
		bool written = Runtime is ExecutionRuntime<C> runtime && runtime.WriteGlobal(Target.Global, Value.Evaluate(context));
		return written ? OnWritten.Target : OnFail.Target;
	}
}

[NodeCategory("Operators")]
public class ValueEquals<T> : ValueFunctionNode<ExecutionContext, bool> where T : unmanaged
{
	public ValueInput<T> A;

	public ValueInput<T> B;

	protected override bool Compute(ExecutionContext context) => EqualityComparer<T>.Default.Equals(A.Evaluate(context), B.Evaluate(context));
}

[NodeCategory("Operators")]
public class ValueNotEquals<T> : ValueFunctionNode<ExecutionContext, bool> where T : unmanaged
{
	public ValueInput<T> A;

	public ValueInput<T> B;

	protected override bool Compute(ExecutionContext context) => !EqualityComparer<T>.Default.Equals(A.Evaluate(context), B.Evaluate(context));
}

[NodeCategory("Operators")]
public class ObjectEquals<T> : ValueFunctionNode<ExecutionContext, bool>
{
	public ObjectInput<T> A;

	public ObjectInput<T> B;

	protected override bool Compute(ExecutionContext context) => EqualityComparer<T>.Default.Equals(A.Evaluate(context), B.Evaluate(context));
}

[NodeCategory("Operators")]
public class ObjectNotEquals<T> : ValueFunctionNode<ExecutionContext, bool>
{
	public ObjectInput<T> A;

	public ObjectInput<T> B;

	protected override bool Compute(ExecutionContext context) => !EqualityComparer<T>.Default.Equals(A.Evaluate(context), B.Evaluate(context));
}
