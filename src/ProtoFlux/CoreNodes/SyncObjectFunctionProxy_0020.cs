/*
 * Node that evaluates seven inputs, calls a synchronous delegate, and writes the return value to
 * an object output. Arg5 is the only unconstrained argument type and uses an object input; Arg0 to
 * Arg4 and Arg6 are unmanaged value inputs, and the unconstrained TResult uses ObjectOutput.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine.ProtoFlux;
using Elements.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0020<T0, T1, T2, T3, T4, T5, T6, TResult> : CoreNodes.DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
where T0 : unmanaged
where T1 : unmanaged
where T2 : unmanaged
where T3 : unmanaged
where T4 : unmanaged
where T6 : unmanaged
{
	/// <summary>
	/// Built in the constructor with this node as owner, so each instance publishes its own result.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;

	public SyncObjectFunctionProxy_0020()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	/// <summary>
	/// Arguments are evaluated in order before the call; the return value is written straight to
	/// Result, and an exception from the delegate leaves Result unwritten.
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
