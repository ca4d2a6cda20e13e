/*
 * Node that synchronously calls a delegate of eight arguments and writes its return value to a
 * value output. The unmanaged constraint on TResult is what permits ValueOutput instead of
 * ObjectOutput. Execute evaluates the inputs from Arg0 to Arg7 in order, calls the delegate with
 * them by position, then writes the result.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

#pragma warning disable CS8603
#pragma warning disable CS8618
#pragma warning disable CS8625
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_00FE<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where TResult : unmanaged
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
	/// Readonly, so it is assigned once, in the constructor.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		// Every input is evaluated before the delegate is invoked.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// If the delegate throws, this write is skipped and Result is not written.
		Result.Write(val9, (ExecutionContext)context);
	}

	public SyncValueFunctionProxy_00FE()
	{
		// Execute writes to this output, so it is created and bound to this node here.
		Result = new ValueOutput<TResult>(this);
	}
}
