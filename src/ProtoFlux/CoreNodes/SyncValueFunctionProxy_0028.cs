/*
 * Calls a synchronous six-argument function as a graph node and puts its unmanaged return value on
 * a value output. Execute reads arguments 0 through 5 from the context, calls the delegate and
 * writes the result back through that context. Arguments 0, 1, 2 and 4 use value inputs, and
 * arguments 3 and 5 use object inputs.
 */
using System;
using Elements.Assets;
using Elements.Data;
using Elements.Core;
using Elements.Quantity;
using SkyFrost.Base;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.CoreNodes;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0028<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	/// <summary>
	/// A value output is possible because TResult is constrained to unmanaged. The constructor
	/// creates it with this node as owner, and it cannot be replaced later.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_0028()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// The inputs are all evaluated before the call. The result is written only if the delegate
		// returns without throwing.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(val, context);
	}
}
