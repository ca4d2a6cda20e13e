/*
 * Exposes a synchronous Func of seven arguments as a graph node whose result type is unmanaged, so
 * the return value goes to a ValueOutput. Arg0, Arg1, Arg3 and Arg6 are ObjectInput slots; Arg2,
 * Arg4 and Arg5 are ValueInput slots. Execute reads all inputs in order, calls the delegate, then
 * writes the result with the same context.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.CoreNodes;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_004B<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		// The arguments are evaluated Arg0 to Arg6, each with default(T) given to Evaluate, before
		// the delegate is invoked.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// This is reached only if the delegate returns normally. An exception skips the write.
		Result.Write(val, context);
	}

	public SyncValueFunctionProxy_004B()
	{
		// This is the single assignment of the readonly Result: a ValueOutput constructed with
		// this node as its argument.
		Result = new ValueOutput<TResult>(this);
	}
}
