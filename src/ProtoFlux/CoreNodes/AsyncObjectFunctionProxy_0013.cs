/*
 * Wraps a five-argument asynchronous function as a node. Execute reads Arg0 to Arg4, awaits the
 * delegate from the DataModelAsyncMethodProxy base, and writes the awaited value to Result. Arg2
 * and Arg3 are value inputs since their types are unmanaged. TResult has no constraint, so Result
 * is an object output.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0013<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult result = await method(arg0, arg1, arg2, arg3, arg4);
		// This write happens only after the task completes successfully. If the task faults, the
		// await throws and Result is not written.
		Result.Write(result, context);
	}

	public AsyncObjectFunctionProxy_0013()
	{
		// Result is readonly, so it can be created only here, and the node passes itself to the
		// output.
		Result = new ObjectOutput<TResult>(this);
	}
}
