/*
 * Wraps a synchronous eight-argument Func as a node with an object output. Argument 0 is
 * unconstrained and read through an object input, so only arguments 1, 4 and 5 use value inputs.
 * Execute reads all inputs in order, calls the function, and writes the return value to Result.
 */
using System;
using System.Runtime.CompilerServices;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00CD<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// Result is bound to this node here, the only place a readonly field can be set besides its
	/// declaration.
	/// </summary>
	public SyncObjectFunctionProxy_00CD()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// This write is reached only when the call returns normally.
		Result.Write(val, context);
	}
}
