/*
 * Node that reads five inputs, calls the Func the base class passes to Execute synchronously, and
 * writes its return value to a value output. T3 and TResult must be unmanaged. T3 is the only
 * argument read through ValueInput.
 */
using System;
using FenrefenEngine.Undo;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0017<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T3 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Uses ValueOutput since TResult is constrained to unmanaged. It is built in the constructor
	/// with this node passed in.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// The five inputs are read in order, each with default(T) as the second argument. Result is
	/// written only after the method returns without throwing.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult val = method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(val, context);
	}

	public SyncValueFunctionProxy_0017()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
