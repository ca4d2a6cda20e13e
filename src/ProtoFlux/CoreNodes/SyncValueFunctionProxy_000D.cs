/*
 * Wraps a four-argument function as a node that calls it synchronously. Only Arg1 is a value
 * input, and the result uses a value output, following the unmanaged constraints on T1 and
 * TResult.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_000D<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T1 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		TResult value = method(arg0, arg1, arg2, arg3);
		// The result is written right after the call, in the context the inputs were read from; an
		// exception from the function leaves the output unwritten.
		Result.Write(value, (ExecutionContext)(object)context);
	}

	public SyncValueFunctionProxy_000D()
	{
		// Because Result is readonly, this constructor is the only place it can be set, with this
		// node as its owner.
		Result = new ValueOutput<TResult>((Node)(object)this);
	}
}
