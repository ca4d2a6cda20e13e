// Replacement for ProtoFlux.Core: output fields of nodes. A value written to an output is held by
// the execution context it was written in; evaluating the output reads it back there.
using System;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Core;

/// <summary>Common part of value and object outputs.</summary>
public abstract class OutputBase<T> : ITypedOutput<T>
{
	public INode OwnerNode { get; }

	public Type OutputType => typeof(T);

	protected OutputBase(Node owner)
	{
		OwnerNode = owner;
	}

	public void Write(in T value, ExecutionContext context)
	{
		context.WriteOutput(this, value);
	}

	/// <summary>
	/// Nodes that compute their outputs on demand compute them first; otherwise the value written
	/// in this context is read (default when nothing was written).
	/// </summary>
	public T Evaluate(ExecutionContext context)
	{
		if (OwnerNode is IOutputsComputer computer)
		{
			computer.ComputeOutputs(context);
		}
		return context.ReadOutput<T>(this);
	}

	public object EvaluateObject(ExecutionContext context)
	{
		return Evaluate(context);
	}
}

/// <summary>Output of an unmanaged value.</summary>
public class ValueOutput<T> : OutputBase<T> where T : unmanaged
{
	public ValueOutput(Node owner) : base(owner)
	{
	}
}

/// <summary>Output of any type.</summary>
public class ObjectOutput<T> : OutputBase<T>
{
	public ObjectOutput(Node owner) : base(owner)
	{
	}
}

/// <summary>A node that computes all of its output fields when one of them is evaluated.</summary>
public interface IOutputsComputer
{
	void ComputeOutputs(ExecutionContext context);
}
