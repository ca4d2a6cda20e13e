/*
 * Wraps a six-argument delegate that returns a result as a graph node: each run reads six inputs
 * from the context, calls the delegate, and writes its return value to Result. Only T3 is
 * unmanaged, so Arg3 alone is a value input, and the result goes to an object output.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false, null)]
public class SyncObjectFunctionProxy_0037<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T3 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
		// If the delegate throws, this write is skipped and Result keeps whatever it held before.
		Result.Write(val, context);
	}

	public SyncObjectFunctionProxy_0037()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
