/*
 * Wraps awaited delegates of eight parameters as ProtoFlux nodes: one awaits a plain Task, and two
 * await a Task<TResult> and write its value to an object or a value output. These nodes have the
 * same structure as the async _000B nodes, but they also constrain T0 to unmanaged, so Arg0 is a
 * ValueInput instead of an ObjectInput. Execute reads Arg0 to Arg7 in order before awaiting the
 * delegate, and the function variants write Result only once the task completes.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Only T1 and T3 are unconstrained in this node, so Arg1 and Arg3 are its only ObjectInput fields.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_000A<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Every input is read before the await. If one evaluation throws, the delegate is never called
	/// and the task returned by Execute ends faulted.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate((ExecutionContext)context, default(T0));
		T1 arg1 = Arg1.Evaluate((ExecutionContext)context, default(T1));
		T2 arg2 = Arg2.Evaluate((ExecutionContext)context, default(T2));
		T3 arg3 = Arg3.Evaluate((ExecutionContext)context, default(T3));
		T4 arg4 = Arg4.Evaluate((ExecutionContext)context, default(T4));
		T5 arg5 = Arg5.Evaluate((ExecutionContext)context, default(T5));
		T6 arg6 = Arg6.Evaluate((ExecutionContext)context, default(T6));
		T7 arg7 = Arg7.Evaluate((ExecutionContext)context, default(T7));
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// In this object-result async variant TResult is unconstrained, so Result is an ObjectOutput
/// created in the constructor with this node as its argument.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_000A<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_000A()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// The inputs are evaluated in declaration order, each with default(T) as the second
		// argument, before the delegate is called.
		T0 arg0 = Arg0.Evaluate((ExecutionContext)context, default(T0));
		T1 arg1 = Arg1.Evaluate((ExecutionContext)context, default(T1));
		T2 arg2 = Arg2.Evaluate((ExecutionContext)context, default(T2));
		T3 arg3 = Arg3.Evaluate((ExecutionContext)context, default(T3));
		T4 arg4 = Arg4.Evaluate((ExecutionContext)context, default(T4));
		T5 arg5 = Arg5.Evaluate((ExecutionContext)context, default(T5));
		T6 arg6 = Arg6.Evaluate((ExecutionContext)context, default(T6));
		T7 arg7 = Arg7.Evaluate((ExecutionContext)context, default(T7));
		// Result receives whatever value the task yields. A faulted or cancelled task throws at
		// the await, and Result is not written for this run.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(result, (ExecutionContext)context);
	}
}
/// <summary>
/// In this value-result variant TResult must be unmanaged, which lets Result be a ValueOutput;
/// otherwise it is identical to the object-result node above.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_000A<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_000A()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate((ExecutionContext)context, default(T0));
		T1 arg1 = Arg1.Evaluate((ExecutionContext)context, default(T1));
		T2 arg2 = Arg2.Evaluate((ExecutionContext)context, default(T2));
		T3 arg3 = Arg3.Evaluate((ExecutionContext)context, default(T3));
		T4 arg4 = Arg4.Evaluate((ExecutionContext)context, default(T4));
		T5 arg5 = Arg5.Evaluate((ExecutionContext)context, default(T5));
		T6 arg6 = Arg6.Evaluate((ExecutionContext)context, default(T6));
		T7 arg7 = Arg7.Evaluate((ExecutionContext)context, default(T7));
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The write uses the context passed into Execute, which is held across the await, so the
		// result lands in the same context the arguments came from.
		Result.Write(result, (ExecutionContext)context);
	}
}
