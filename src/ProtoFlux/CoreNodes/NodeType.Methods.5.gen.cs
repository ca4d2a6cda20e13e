/*
 * Wraps a six-parameter delegate as graph nodes in sync and async forms, each with no result, a
 * value result or an object result. Every variant reads Arg0 through Arg5 in order from the
 * context passed to Execute and calls the delegate once with them. Where there is a result, it
 * writes that result to Result with the same context. Only the fifth argument, T4, is constrained
 * to unmanaged, so it is read through a ValueInput and the rest use ObjectInput. The value-result
 * variants also require TResult to be unmanaged, which is what lets them use ValueOutput instead
 * of ObjectOutput.
 */
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

#pragma warning disable CS1591

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>This node invokes a member.</summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_OOOOVO<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	/// <summary>
	/// T4 must be unmanaged, so this input is a ValueInput while the other five are ObjectInputs.
	/// </summary>
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// The arguments are evaluated left to right before the call, so if any Evaluate throws, the
	/// delegate is never run.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>This node invokes a member but outputs a value rather than async task.</summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_OOOOVO<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T4 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	/// <summary>
	/// Readonly and assigned in the constructor with this node as owner, so each instance gets its
	/// own output that cannot be swapped out later.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// The result is written only after the delegate returns, so an exception thrown by the
		// delegate leaves Result unwritten for this run.
		TResult p7 = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(p7, context);
	}

	public SyncValueFunctionProxy_OOOOVO()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>This node invokes a member but outputs a value rather than async task.</summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_OOOOVO<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	/// <summary>
	/// This is an ObjectOutput rather than a ValueOutput because TResult has no unmanaged
	/// constraint here and may be a reference type.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult p7 = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(p7, context);
	}

	public SyncObjectFunctionProxy_OOOOVO()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>This node invokes a member asynchronously.</summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_OOOOVO<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// All six inputs are read before the await, so the call uses the values present when execution
	/// starts rather than any that change while the task runs.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>This node invokes a member asynchronously, but outputs a value rather than an async task.</summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_OOOOVO<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T4 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// Result.Write runs only once the task has completed; if the task faults, await rethrows
		// the exception and nothing is written.
		TResult p7 = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(p7, context);
	}

	public AsyncValueFunctionProxy_OOOOVO()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>This node invokes a member asynchronously, but outputs a value rather than an async task.</summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_OOOOVO<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// Follows the same order as the value variant: evaluate the inputs, await the delegate,
		// then write the result. The only difference is that the output can hold a TResult that
		// may be a reference type.
		TResult p7 = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(p7, context);
	}

	public AsyncObjectFunctionProxy_OOOOVO()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
