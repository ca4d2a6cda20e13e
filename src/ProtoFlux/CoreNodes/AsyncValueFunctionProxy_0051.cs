/*
 * Awaits a delegate that takes eight arguments and returns Task<TResult>, then writes the result
 * to a value output. Inputs are evaluated in argument order and passed straight to the delegate.
 * Arguments 1, 2, 3, 5 and 7 and TResult are constrained to unmanaged types, which lets them use
 * ValueInput and ValueOutput. Arguments 0, 4 and 6 stay on object inputs.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0051<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// This runs only once the awaited task completes successfully. An exception from the
		// delegate or its task skips the write and leaves Result as it was.
		Result.Write(in value, context);
	}

	public AsyncValueFunctionProxy_0051()
	{
		// Binds the readonly output to this node at construction, so it exists before Execute can
		// write to it.
		Result = new ValueOutput<TResult>(this);
	}
}
