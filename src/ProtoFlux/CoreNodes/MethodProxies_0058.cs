/*
 * Wraps a seven-argument delegate as a ProtoFlux node in six shapes: a synchronous action, a
 * synchronous function with a value or object result, and the asynchronous forms that await a
 * Task. Each node reads its seven inputs from the execution context in order, Arg0 to Arg6, and
 * passes them by position to the delegate handed to Execute. Function nodes then write the return
 * value to their Result output in the same context. Type parameters constrained to unmanaged (T0,
 * T1, T2, T5) are read through ValueInput. T3, T4 and T6 have no constraint and are read through
 * ObjectInput.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Calls the delegate only for its side effects and declares no output of its own.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0058<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged
{
	/// <summary>
	/// The input kind in each slot follows its type parameter's constraint, so changing a slot
	/// between ValueInput and ObjectInput goes together with changing the where clause for that
	/// parameter.
	/// </summary>
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;

	protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		// All seven inputs are evaluated left to right before the call, so an input that throws
		// while evaluating stops the delegate from running at all.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Same inputs as the method proxy, but TResult is also constrained to unmanaged, so the return
/// value goes out through a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0058<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Readonly and built in the constructor from this node, so the same output object stays
	/// attached to the node for its whole lifetime.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// Reached only when the delegate returns normally; if it throws, this write is skipped.
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_0058()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Object-result form of the function proxy. TResult has no unmanaged constraint here, so the
/// result goes through an ObjectOutput while sharing the "Function Proxy" display name.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0058<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_0058()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Execute's Task completes only once the Task returned by the delegate completes, because the
/// delegate's Task is awaited rather than returned directly.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0058<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;

	protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Async value-result form, in which the Task&lt;TResult&gt; is awaited before anything is written.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0058<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Inputs are all read before the first await, so they hold their values as of the call;
		// the write below happens after resumption, using the same context object.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxy_0058()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Object-result form of the async function proxy, written through an ObjectOutput once the awaited
/// Task yields its value.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0058<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// If the awaited Task faults, the exception surfaces at the await and this write does not
		// happen.
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_0058()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
