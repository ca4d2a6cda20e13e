/*
 * Two graph nodes that evaluate seven inputs, await a delegate supplied by the
 * DataModelAsyncMethodProxy base and write the outcome to Result. T0, T1, T2, T4 and T6 are
 * unmanaged and read through ValueInput pins, while T3 and T5 use ObjectInput pins. The value
 * variant requires an unmanaged TResult and writes to a ValueOutput; the object variant drops that
 * constraint and writes to an ObjectOutput.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0028<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// Arguments are gathered synchronously and in pin order before the delegate is invoked, so the
	/// call gets the input values as they were before any await, not later.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// Result.Write uses the same context after the await; an exception from the task
		// propagates out of Execute and no value is written.
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public AsyncValueFunctionProxy_0028()
	{
		// The output pin is created with this node as its owner; because the field is readonly,
		// this is its only assignment.
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// TResult has no unmanaged constraint here, so reference-type results go through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0028<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public AsyncObjectFunctionProxy_0028()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
