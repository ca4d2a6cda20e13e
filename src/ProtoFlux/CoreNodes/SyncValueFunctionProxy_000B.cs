/*
 * Wraps a four-argument function as a node that calls it synchronously. Arg2 is a value input
 * because T2 is unmanaged, and the result uses a value output because TResult is unmanaged.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_000B<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T2 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		TResult value = method(arg0, arg1, arg2, arg3);
		// The output is written straight after the function returns, in the context used for the
		// inputs; an exception from the function skips the write.
		Result.Write(value, (ExecutionContext)(object)context);
	}

	public SyncValueFunctionProxy_000B()
	{
		// Since Result is readonly, it has to be constructed here, with this node as its owner.
		Result = new ValueOutput<TResult>((Node)(object)this);
	}
}
