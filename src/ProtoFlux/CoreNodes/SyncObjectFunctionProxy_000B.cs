/*
 * Wraps a four-argument function as a node that calls it synchronously. Arg2 is a value input
 * because T2 is unmanaged, and the returned value is written to an object output.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_000B<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T2 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		TResult value = method(arg0, arg1, arg2, arg3);
		// The output is written right after the call returns, in the same context the inputs were
		// evaluated in; if the function throws, nothing is written.
		Result.Write(value, (ExecutionContext)(object)context);
	}

	public SyncObjectFunctionProxy_000B()
	{
		// Result is readonly, so it is created here, with this node as its owner.
		Result = new ObjectOutput<TResult>((Node)(object)this);
	}
}
