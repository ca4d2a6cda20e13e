/*
 * A graph node with the slot layout value, object, value that awaits a method returning
 * Task<TResult> and stores the result in a value output. T0, T2 and TResult are constrained to
 * unmanaged types, matching the value input and output kinds.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0002<T0, T1, T2, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_0002()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		// Result is written only after the Task<TResult> completes successfully.
		TResult val4 = await method(arg0, arg1, arg2);
		Result.Write(val4, context);
	}
}
