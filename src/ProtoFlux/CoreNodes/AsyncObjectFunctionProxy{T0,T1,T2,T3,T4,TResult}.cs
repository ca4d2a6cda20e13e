/*
 * Async function node whose first argument is an unmanaged value from a ValueInput and whose other
 * four come from ObjectInput fields. It awaits the method and writes the returned object to
 * Result, which is created in the constructor.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy()
	{
		// Result is bound to this node once, and the field cannot be reassigned afterwards.
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		// The inputs are read in order before the method is awaited. Only Arg0 is a ValueInput,
		// matching the constraint on T0 alone.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult value = await method(arg0, arg1, arg2, arg3, arg4);
		// If the awaited method throws, this line is skipped and no value is written.
		Result.Write(value, context);
	}
}
