/*
 * Calls a seven-argument delegate returning Task<TResult> and puts the awaited value on the Result
 * output. T4 lacks the unmanaged constraint and is read through ObjectInput, while the other
 * arguments use ValueInput. TResult is unconstrained, so the output is an ObjectOutput. The
 * constructor creates Result, which Execute then writes after reading all inputs and awaiting the
 * call.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.CoreNodes;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0010<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Arg0 to Arg6 are read in order, each with default(T) passed after the context.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// If the delegate's task faults, the await rethrows and the write below is skipped, so
		// Result gets no value from this run.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// Written into the same context the arguments were evaluated in.
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_0010()
	{
		// Result is readonly, so the constructor is the only place it can be assigned; the node
		// itself is passed in.
		Result = new ObjectOutput<TResult>(this);
	}
}
