#pragma warning disable CS0109

using Elements.Core;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenrefenEngine;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Async proxy for a Task-returning delegate with no result: the eight inputs are read first, then
/// the delegate is awaited, and nothing is written back to the graph.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0076<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task>> where T0 : unmanaged where T3 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// ValueInput because T0 is unmanaged; the same rule gives ValueInput to Arg3 and Arg7.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task> method, FenrefenEngineContext context)
	{
		// Inputs are evaluated in order, Arg0 to Arg7, all before the call. default(T) is null for
		// reference types and the zero value for unmanaged ones.
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// Awaiting passes any exception from the returned Task out of Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Used when TResult is unmanaged, which a ValueOutput for Result requires.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0076<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Readonly, so it can only be set in the constructor, which creates it with this node as its
	/// owner.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// Write runs only after the awaited Task completes; if the Task faults, await rethrows and
		// Result is not written.
		ExecutionContextExtensions.Write<TResult>(Result, await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
	}

	public AsyncValueFunctionProxy_0076()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Same flow as the value variant, but TResult is unconstrained, so the result goes through an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0076<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		ExecutionContextExtensions.Write<TResult>(Result, await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
	}

	public AsyncObjectFunctionProxy_0076()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
