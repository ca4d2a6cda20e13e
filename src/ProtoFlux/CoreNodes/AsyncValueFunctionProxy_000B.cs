/*
 * Wraps a four-argument delegate returning Task<TResult> as a node. Arg2 is a value input because
 * T2 is unmanaged, and the result uses a value output because TResult is unmanaged too.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_000B<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T2 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		TResult value = await method(arg0, arg1, arg2, arg3);
		// This line is reached only after the awaited task succeeds; if the task faults, the
		// exception propagates and no value is written.
		Result.Write(value, (ExecutionContext)(object)context);
	}

	public AsyncValueFunctionProxy_000B()
	{
		// Result is readonly, so it has to be created in the constructor, with this node as its
		// owner.
		Result = new ValueOutput<TResult>((Node)(object)this);
	}
}
