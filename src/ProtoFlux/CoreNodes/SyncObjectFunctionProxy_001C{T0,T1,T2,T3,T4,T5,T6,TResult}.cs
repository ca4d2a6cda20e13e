/*
 * Turns a seven-parameter Func with a TResult return into a graph node. Execute evaluates the
 * inputs, calls the delegate synchronously and writes its return value to Result. TResult is
 * unconstrained, so Result is an object output. T0, T1, T5 and T6 use value inputs.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable CS1591
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_001C<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public readonly ObjectOutput<TResult> Result;
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		// The inputs are read left to right before the call. If the delegate throws, the next line
		// is skipped and Result is left unwritten.
		TResult val = method((Arg0.Evaluate(context, default(T0))), (Arg1.Evaluate(context, default(T1))), (Arg2.Evaluate(context, default(T2))), (Arg3.Evaluate(context, default(T3))), (Arg4.Evaluate(context, default(T4))), (Arg5.Evaluate(context, default(T5))), (Arg6.Evaluate(context, default(T6))));
		Result.Write(val, context);
	}
	/// <summary>
	/// Result is readonly, so it is created here and tied to this node.
	/// </summary>
	public SyncObjectFunctionProxy_001C()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
