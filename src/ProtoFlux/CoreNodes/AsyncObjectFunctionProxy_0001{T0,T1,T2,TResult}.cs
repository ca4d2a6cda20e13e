/*
 * A graph node that evaluates one object input and two value inputs, awaits a method that returns
 * Task<TResult>, and writes the result to an object output. TResult has no constraint because an
 * object output carries it, while T1 and T2 are unmanaged for their value inputs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0001<T0, T1, T2, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_0001()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		// Result.Write runs only after the task has completed successfully.
		TResult val4 = await method(arg0, arg1, arg2);
		Result.Write(val4, context);
	}
}
