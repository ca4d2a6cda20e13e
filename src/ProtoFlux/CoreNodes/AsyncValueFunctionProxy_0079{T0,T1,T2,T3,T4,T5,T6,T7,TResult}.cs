/*
 * Wraps a delegate that takes eight arguments and returns a Task<TResult> as an async node that
 * exposes the result. Execute reads Arg0 through Arg7 in order with the context, awaits the
 * delegate, then writes the value to Result. T1, T2 and T7 must be unmanaged and use ValueInput.
 * TResult must also be unmanaged, so the result goes out through a ValueOutput, not an
 * ObjectOutput.
 */
#pragma warning disable CS0109

using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0079<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ValueInput<T7> Arg7;

	/// <summary>
	/// Readonly, and the constructor creates it with this node passed as its owner. Its ValueOutput
	/// type depends on the TResult : unmanaged constraint.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// Result.Write runs only after the Task completes. If the delegate throws or its Task
		// faults, the await rethrows and Result keeps whatever it held before for this context.
		TResult val8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val8, context);
	}

	public AsyncValueFunctionProxy_0079()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
