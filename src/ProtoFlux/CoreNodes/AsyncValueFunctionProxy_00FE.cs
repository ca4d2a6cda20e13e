/*
 * Node that awaits an asynchronous delegate of eight arguments and writes its result to a value
 * output. The unmanaged constraint on TResult is what permits ValueOutput here. Execute evaluates
 * the inputs from Arg0 to Arg7 in order, calls the delegate with them by position, awaits the
 * task, then writes the value it yields.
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
public class AsyncValueFunctionProxy_00FE<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// Only the first argument uses a value input, matching the unmanaged constraint on T0.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Readonly, so it is created once, in the constructor.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Inputs are read before the await, so changes to the graph during the task do not affect
		// the arguments.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult val9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Reached only on successful completion; an exception from the delegate or its task skips
		// this write.
		Result.Write(val9, (ExecutionContext)context);
	}

	public AsyncValueFunctionProxy_00FE()
	{
		// Execute writes to this output, so it is created and bound to this node here.
		Result = new ValueOutput<TResult>(this);
	}
}
