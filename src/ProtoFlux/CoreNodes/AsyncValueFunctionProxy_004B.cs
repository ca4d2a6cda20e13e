/*
 * Exposes a delegate of seven arguments that returns Task<TResult> as a graph node. Arg0, Arg1,
 * Arg3 and Arg6 are ObjectInput slots; Arg2, Arg4 and Arg5 are ValueInput slots, matching the
 * unmanaged constraints. TResult is unmanaged too, so the awaited value is written to a
 * ValueOutput. Execute evaluates all inputs before awaiting the delegate.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.CoreNodes;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_004B<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Arguments are taken in order from Arg0 to Arg6, each with default(T) handed to Evaluate,
		// and none is read after the call begins.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// The write follows the completed await. If the task throws, the exception leaves Execute
		// here and Result is not written.
		Result.Write(val, context);
	}

	public AsyncValueFunctionProxy_004B()
	{
		// This constructor alone assigns the readonly Result, passing this node to the
		// ValueOutput.
		Result = new ValueOutput<TResult>(this);
	}
}
