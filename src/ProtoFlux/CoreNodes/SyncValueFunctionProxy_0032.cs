/*
 * Calls a six-argument function synchronously as a graph node whose result is an unmanaged value.
 * Execute reads the six inputs in the given context, invokes the delegate and writes its return
 * value to Result. Arguments 0, 2 and 3 use value inputs and the rest use object inputs, and
 * TResult is unmanaged, so it uses a value output.
 */
using System;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0032<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult val7 = method(arg0, arg1, arg2, arg3, arg4, arg5);
		// Not reached when the delegate throws, so nothing is written to Result in that case.
		Result.Write(val7, context);
	}

	/// <summary>
	/// The output is bound to this node, and a readonly field that needs this can only be set in
	/// the constructor.
	/// </summary>
	public SyncValueFunctionProxy_0032()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
