/*
 * Wraps a four-argument function as a node that calls it synchronously. Arg0 and Arg1 are value
 * inputs and the result goes to a value output, matching the unmanaged constraints on T0, T1 and
 * TResult.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_000C<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T0 : unmanaged where T1 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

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
		// The write happens only after the function returns normally, in the same context as the
		// input evaluations; if the function throws, nothing is written.
		Result.Write(value, (ExecutionContext)(object)context);
	}

	public SyncValueFunctionProxy_000C()
	{
		// Result is readonly, so it is created in the constructor, with this node passed as its
		// owner.
		Result = new ValueOutput<TResult>((Node)(object)this);
	}
}
