/*
 * Exposes a seven-argument asynchronous function with an unmanaged result as a graph node. Execute
 * evaluates the inputs, awaits the function and writes the outcome to Result. T1–T4 and T6 use
 * ValueInput, and T0 and T5 use ObjectInput. Because TResult is constrained to unmanaged, the
 * output is a ValueOutput rather than an ObjectOutput.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0021<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_0021()
	{
		// The output is bound to this node at construction and cannot be reassigned afterwards,
		// since the field is readonly.
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Each input is evaluated in order with default(T) as its fallback, for example 0 for an
		// int slot.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// This line is reached only if the awaited task succeeds, so an exception from the
		// function leaves Result untouched for this run.
		Result.Write(val, context);
	}
}
