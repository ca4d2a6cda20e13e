/*
 * Async function node that takes one unmanaged value and four object arguments and produces an
 * unmanaged result. Both T0 and TResult carry the unmanaged constraint, matching the ValueInput on
 * Arg0 and the ValueOutput on Result.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy()
	{
		// The readonly output is created once here and tied to this node.
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		// All five arguments are evaluated in order before the call, each passing its type's
		// default as the second argument.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult value = await method(arg0, arg1, arg2, arg3, arg4);
		// The value reaches Result only after the Task completes, and an exception from the method
		// skips this write.
		Result.Write(value, context);
	}
}
