/*
 * Calls a delegate that takes eight arguments and returns Task<TResult>, then publishes the
 * awaited value on the Result object output. Execute evaluates Arg0 to Arg7 in index order, awaits
 * the delegate, and writes the value using the same context. Arguments 1, 2, 4 and 6 are value
 * inputs for their unmanaged types. The others are object inputs, and TResult has no constraint,
 * so it goes out through an object output.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00A9<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Readonly, so it can only be created in the constructor, where it is bound to this node.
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
		// All eight inputs are read before the call starts.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Reached only after the task completes. If the task faults, Result is not written.
		Result.Write(val, (ExecutionContext)context);
	}

	public AsyncObjectFunctionProxy_00A9()
	{
		Result = new ObjectOutput<TResult>((Node)(object)this);
	}
}
