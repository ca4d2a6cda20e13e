/*
 * Wraps eight-argument delegates as graph nodes, in six variants: synchronous and asynchronous,
 * each as a method with no result, a function with an unmanaged result, or a function with an
 * unconstrained result. Every Execute evaluates its inputs in order Arg0 to Arg7 against the same
 * context, then invokes the delegate. The function variants write the return value, or the awaited
 * value for the async ones, to Result. Positions 0, 3 and 6 are constrained to unmanaged types and
 * use ValueInput. The rest use ObjectInput with default(T) as the fallback given to Evaluate. For
 * example, T0 = int and T1 = string gives Arg0 as a ValueInput<int> and Arg1 as an
 * ObjectInput<string>.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using FenrefenEngine;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous counterpart: the delegate is an Action, so it runs to completion inside Execute and
/// produces no output.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_00B6<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Inputs are read before the call, so a delegate that changes state seen by later evaluations
	/// cannot affect its own arguments.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// An exception from the delegate propagates straight out of Execute, because nothing here
		// catches it.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Synchronous function whose unmanaged return value goes to a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_00B6<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T3 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Created in the constructor with this node as its owner, and never reassigned because it is
	/// readonly.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Result is written with the same context that supplied the arguments, right after the
		// call returns.
		Result.Write(val, context);
	}

	/// <summary>
	/// Builds the output at construction so Result exists before Execute is ever called.
	/// </summary>
	public SyncValueFunctionProxy_00B6()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Same as the value-function variant except TResult is unconstrained, so the result goes through
/// an ObjectOutput and may be null.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00B6<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Readonly and assigned only in the constructor below.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// A null returned by the delegate is written as is.
		Result.Write(val, context);
	}

	public SyncObjectFunctionProxy_00B6()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Takes a delegate returning Task, so Execute awaits it instead of calling it and returning at
/// once.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00B6<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	/// <summary>
	/// All arguments are captured before the first await, so they reflect the context at the start
	/// of execution, not after the task resumes.
	/// </summary>
	protected async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// Execute's own task completes only when the delegate's task does, and a faulted task
		// rethrows here.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Async function with an unmanaged result, exposed through a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00B6<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	protected async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Runs only after the awaited task completes successfully; a faulted or canceled task
		// leaves Result unwritten.
		Result.Write(val, context);
	}

	public AsyncValueFunctionProxy_00B6()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Async function whose result is unconstrained and therefore goes to an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00B6<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Writes the awaited value after completion, using the context passed to this Execute
		// call.
		Result.Write(val, context);
	}

	public AsyncObjectFunctionProxy_00B6()
	{
		// Ties the output to this node at construction, as in the other function variants.
		Result = new ObjectOutput<TResult>(this);
	}
}
