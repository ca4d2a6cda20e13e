// Replacement for ProtoFlux.Runtimes.Execution.Nodes.Actions: nodes that write, latch, increment
// and decrement through a variable given as input.
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Actions;

/// <summary>Writes Value into Variable; continues with OnWritten, or OnFail when it refuses.</summary>
[NodeCategory("Actions")]
public class ValueIndirectWrite<C, T> : ActionNode<C> where C : ExecutionContext where T : unmanaged
{
	public ObjectInput<IVariable<C, T>> Variable;

	public ValueInput<T> Value;

	public Continuation OnWritten;

	public Continuation OnFail;

	protected override IOperation Run(C context)
	{
		var variable = Variable.Evaluate(context);
		return variable != null && variable.Write(Value.Evaluate(context), context) ? OnWritten.Target : OnFail.Target;
	}
}

[NodeCategory("Actions")]
public class ObjectIndirectWrite<C, T> : ActionNode<C> where C : ExecutionContext
{
	public ObjectInput<IVariable<C, T>> Variable;

	public ObjectInput<T> Value;

	public Continuation OnWritten;

	public Continuation OnFail;

	protected override IOperation Run(C context)
	{
		var variable = Variable.Evaluate(context);
		return variable != null && variable.Write(Value.Evaluate(context), context) ? OnWritten.Target : OnFail.Target;
	}
}

/// <summary>Set writes SetValue and Reset writes ResetValue into Variable.</summary>
[NodeCategory("Actions")]
public class ValueIndirectWriteLatch<C, T> : Node where C : ExecutionContext where T : unmanaged
{
	public ObjectInput<IVariable<C, T>> Variable;

	public ValueInput<T> SetValue;

	public ValueInput<T> ResetValue;

	[PossibleContinuations("OnSet", "OnFail")]
	public readonly Operation Set;

	[PossibleContinuations("OnReset", "OnFail")]
	public readonly Operation Reset;

	public Continuation OnSet;

	public Continuation OnReset;

	public Continuation OnFail;

	public ValueIndirectWriteLatch()
	{
		Set = new Operation(this, 0);
		Reset = new Operation(this, 1);
	}

	private IOperation DoSet(C context)
	{
		var variable = Variable.Evaluate(context);
		return variable != null && variable.Write(SetValue.Evaluate(context), context) ? OnSet.Target : OnFail.Target;
	}

	private IOperation DoReset(C context)
	{
		var variable = Variable.Evaluate(context);
		return variable != null && variable.Write(ResetValue.Evaluate(context), context) ? OnReset.Target : OnFail.Target;
	}
}

[NodeCategory("Actions")]
public class ObjectIndirectWriteLatch<C, T> : Node where C : ExecutionContext
{
	public ObjectInput<IVariable<C, T>> Variable;

	public ObjectInput<T> SetValue;

	public ObjectInput<T> ResetValue;

	[PossibleContinuations("OnSet", "OnFail")]
	public readonly Operation Set;

	[PossibleContinuations("OnReset", "OnFail")]
	public readonly Operation Reset;

	public Continuation OnSet;

	public Continuation OnReset;

	public Continuation OnFail;

	public ObjectIndirectWriteLatch()
	{
		Set = new Operation(this, 0);
		Reset = new Operation(this, 1);
	}

	private IOperation DoSet(C context)
	{
		var variable = Variable.Evaluate(context);
		return variable != null && variable.Write(SetValue.Evaluate(context), context) ? OnSet.Target : OnFail.Target;
	}

	private IOperation DoReset(C context)
	{
		var variable = Variable.Evaluate(context);
		return variable != null && variable.Write(ResetValue.Evaluate(context), context) ? OnReset.Target : OnFail.Target;
	}
}

/// <summary>Adds one to the variable's value.</summary>
[NodeCategory("Actions")]
public class ValueIndirectIncrement<C, T> : ActionNode<C> where C : ExecutionContext where T : unmanaged
{
	public ObjectInput<IVariable<C, T>> Variable;

	public Continuation OnIncremented;

	public Continuation OnFail;

	public static bool IsValidGenericType => Ops<T>.Supports("Add") && Ops<T>.Supports("One");

	protected override IOperation Run(C context)
	{
		var variable = Variable.Evaluate(context);
		return variable != null && variable.Write(Ops<T>.Add(variable.Read(context), Ops<T>.One), context) ? OnIncremented.Target : OnFail.Target;
	}
}

/// <summary>Subtracts one from the variable's value.</summary>
[NodeCategory("Actions")]
public class ValueIndirectDecrement<C, T> : ActionNode<C> where C : ExecutionContext where T : unmanaged
{
	public ObjectInput<IVariable<C, T>> Variable;

	public Continuation OnDecremented;

	public Continuation OnFail;

	public static bool IsValidGenericType => Ops<T>.Supports("Sub") && Ops<T>.Supports("One");

	protected override IOperation Run(C context)
	{
		var variable = Variable.Evaluate(context);
		return variable != null && variable.Write(Ops<T>.Sub(variable.Read(context), Ops<T>.One), context) ? OnDecremented.Target : OnFail.Target;
	}
}
