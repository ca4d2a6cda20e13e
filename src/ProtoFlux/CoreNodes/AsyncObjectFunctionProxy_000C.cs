/*
 * Wraps a four-argument delegate returning Task<TResult> as a node: Arg0 and Arg1 are value inputs
 * because T0 and T1 are unmanaged, and the awaited result goes to an object output.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_000C<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		TResult value = await method(arg0, arg1, arg2, arg3);
		// The result is written only once the task completes; if the task faults, the exception
		// leaves Execute before this line.
		Result.Write(value, (ExecutionContext)(object)context);
	}

	public AsyncObjectFunctionProxy_000C()
	{
		// Because Result is readonly, it can only be set in the constructor, with this node as its
		// owner.
		Result = new ObjectOutput<TResult>((Node)(object)this);
	}
}
