/*
 * Generic graph nodes that each wrap a delegate with six parameters so the graph can call it,
 * either directly or by awaiting a returned task. Every Execute reads its six inputs from the same
 * context in order Arg0 to Arg5, calls the delegate once with them and, for function variants,
 * writes the return value to Result afterwards. The variants differ in three ways: synchronous or
 * asynchronous base class, which argument slot (none, the first or the second) is read through an
 * ObjectInput, and whether the result goes to a ValueOutput or an ObjectOutput. Every slot read
 * through a ValueInput, and every result written through a ValueOutput, has an unmanaged type
 * constraint; ObjectInput and ObjectOutput slots have none.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// All six arguments are value inputs here, so every parameter type, and TResult because it uses a
/// ValueOutput, must be unmanaged.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0000<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	/// <summary>
	/// Readonly and assigned only in the constructor, so a node always has exactly one output bound
	/// to itself.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// All six arguments are read before the delegate is called, each with its type's default value
	/// passed as the second argument to Evaluate. Result is written only after the awaited task
	/// completes with a value. If the delegate or its task throws, the exception propagates out of
	/// this method and Result is not written.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		// The context is used again after this await to write the output, so the same context
		// object must still be usable once the task completes.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(result, context);
	}

	public AsyncValueFunctionProxy_0000()
	{
		// Passing this ties the output to the node that owns it; the async object variant below
		// does the same with an ObjectOutput.
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Same flow as the value variant, but TResult has no unmanaged constraint because the result goes
/// through an ObjectOutput, so reference types such as strings can be returned.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0000<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(result, context);
	}

	public AsyncObjectFunctionProxy_0000()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// The first argument is read through an ObjectInput, so T0 is left unconstrained while T1 to T5
/// must be unmanaged. This variant returns nothing and has no Result output.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0001<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	/// <summary>
	/// Runs on the synchronous base class: the delegate is called inline and any exception it
	/// throws reaches the caller of Execute.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		// The delegate's return is void, so the only effect of this node is whatever the delegate
		// itself does.
		method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}

/// <summary>
/// Combines an object first argument with an unmanaged TResult written through a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0001<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// The return value is written straight after the call with no await, so downstream nodes
	/// reading Result in the same context see it as soon as Execute returns.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_0001()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Both the first argument and the result are object-typed, so only T1 to T5 carry the unmanaged
/// constraint.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0001<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	/// <summary>
	/// An ObjectOutput accepts any TResult, including a null reference the delegate may return.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_0001()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Asynchronous counterpart of SyncMethodProxy_0001: the delegate returns a plain Task, so there is
/// no result to write.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0001<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	/// <summary>
	/// Execute completes only when the awaited task does, so a caller awaiting this method waits
	/// for the whole delegate call, not just its start.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}

/// <summary>
/// Object first argument, unmanaged result written through a ValueOutput once the task finishes.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0001<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(result, context);
	}

	public AsyncValueFunctionProxy_0001()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Fully object-typed ends: object first argument and object result, with the remaining five
/// arguments unmanaged.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0001<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// A task that completes with a null result still reaches Write, since nothing here checks the
	/// value.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(result, context);
	}

	public AsyncObjectFunctionProxy_0001()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Here the object slot moves to the second argument: T1 is unconstrained while T0 and T2 to T5
/// must be unmanaged.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0002<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
	{
		// Arguments are still evaluated in declaration order, so the object input is read between
		// Arg0 and Arg2; this order matters only if evaluating one input changes what another
		// returns.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}

/// <summary>
/// Second argument object-typed, result unmanaged and written through a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0002<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// Same synchronous call-then-write sequence as the other function proxies; only the input kind
	/// of the second slot differs.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_0002()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Second argument and result are both object-typed, so T1 and TResult are the only unconstrained
/// type parameters.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0002<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
		// Written immediately after the synchronous call; if the delegate throws, Result keeps
		// whatever value it held before.
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_0002()
	{
		// Completes the node's setup; without this assignment Result would stay null and the Write
		// in Execute would fail.
		Result = new ObjectOutput<TResult>(this);
	}
}
