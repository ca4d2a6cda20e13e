/*
 * Awaits a five-argument delegate that returns a task with a result, then writes that result to an
 * object output. Arguments 0 and 1 come from object inputs, and the unmanaged arguments 2 to 4
 * from value inputs. All inputs are read before the call.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0003<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// Result is readonly and is bound here to this node, once per instance.
	/// </summary>
	public AsyncObjectFunctionProxy_0003()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult result = await method(arg0, arg1, arg2, arg3, arg4);
		// Reached only when the task completes successfully. A faulted task throws at the await
		// above, so nothing is written.
		Result.Write(result, context);
	}
}
