/*
 * Node that awaits an asynchronous delegate of eight arguments and publishes the value its task
 * yields on an object output. Execute evaluates the inputs in order from Arg0 to Arg7, passes them
 * to the delegate by position, and writes the awaited result to Result.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

#pragma warning disable CS8603
#pragma warning disable CS8618
#pragma warning disable CS8625
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_00FD<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged
{
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// Only the second argument uses a value input, matching the unmanaged constraint on T1.
	/// </summary>
	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Readonly, so it is created once in the constructor and bound to this node.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Inputs are read before the await, so later graph changes do not reach this call.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult val9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// This write runs only after the task completes successfully; if it faults, Result is not
		// written.
		Result.Write(val9, (ExecutionContext)context);
	}

	public AsyncObjectFunctionProxy_00FD()
	{
		// The output must exist before Execute runs, since Execute writes to it.
		Result = new ObjectOutput<TResult>(this);
	}
}
