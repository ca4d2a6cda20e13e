/*
 * Wraps a five-argument asynchronous function whose unmanaged result goes to a value output. Arg0,
 * Arg1 and Arg3 are value inputs because their types are unmanaged, while Arg2 and Arg4 accept any
 * type. Execute evaluates the arguments in order, awaits the base-supplied delegate, and then
 * writes Result.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0014<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult result = await method(arg0, arg1, arg2, arg3, arg4);
		// Runs after the await resumes. If the task faults, the exception propagates and nothing
		// is written.
		Result.Write(result, context);
	}

	public AsyncValueFunctionProxy_0014()
	{
		// Result is readonly, so it is built here, with this node passed to it.
		Result = new ValueOutput<TResult>(this);
	}
}
