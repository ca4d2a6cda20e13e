/*
 * Node that evaluates seven inputs, calls a synchronous delegate and writes its return value to an
 * output. Arg0 to Arg4 are unconstrained and use object inputs, Arg5 and Arg6 unmanaged value
 * inputs; TResult is unconstrained, so an ObjectOutput carries the result.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine.ProtoFlux;
using Elements.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_001F<T0, T1, T2, T3, T4, T5, T6, TResult> : CoreNodes.DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
where T5 : unmanaged
where T6 : unmanaged
{
	/// <summary>
	/// Created in the constructor with this node as owner; readonly keeps it fixed for the node's
	/// life.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;

	public SyncObjectFunctionProxy_001F()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	/// <summary>
	/// The result is written immediately after the call returns in the same execution; if the
	/// delegate throws, the write is skipped.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));

		TResult res = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(res, context);
	}
}
