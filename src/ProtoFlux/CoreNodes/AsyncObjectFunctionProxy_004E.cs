/*
 * Runs an eight-argument delegate that returns Task<TResult> as an asynchronous graph node and
 * publishes the awaited result on an object output. Inputs are evaluated against the context in
 * order, Arg0 through Arg7, and only then is the delegate invoked. TResult has no constraint, so
 * the result goes through ObjectOutput.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_004E<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Readonly, and assigned in the constructor with this node passed to the output.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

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
		// Result is written only after the awaited task completes. A faulted task rethrows at the
		// await, so Result is left unwritten.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}

	public AsyncObjectFunctionProxy_004E()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
