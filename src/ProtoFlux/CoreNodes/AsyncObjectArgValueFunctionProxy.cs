/*
 * Async function node with five ObjectInput arguments and an unmanaged result. The awaited value
 * goes to a ValueOutput rather than an ObjectOutput, which is why TResult carries the unmanaged
 * constraint while the argument types carry none.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncObjectArgValueFunctionProxy<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ValueOutput<TResult> Result;

	public AsyncObjectArgValueFunctionProxy()
	{
		// The output is created here, bound to this node, and stays fixed because the field is
		// readonly.
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		// All arguments are evaluated in order Arg0 to Arg4, each with default(T) as the second
		// argument.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult value = await method(arg0, arg1, arg2, arg3, arg4);
		// The result is written only after the await finishes without an exception.
		Result.Write(value, context);
	}
}
