/*
 * Async function node that reads five unconstrained arguments from ObjectInput fields, awaits a
 * method returning Task of TResult, and writes the awaited value to its Result output. The output
 * is built in the constructor, so Result exists before Execute runs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncObjectArgObjectFunctionProxy<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>>
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectArgObjectFunctionProxy()
	{
		// Result is created once, tied to this node, and being readonly it cannot be replaced
		// afterwards.
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		// The five inputs are evaluated in order before the method is called.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult value = await method(arg0, arg1, arg2, arg3, arg4);
		// This write happens only after the Task completes. If the method throws, control never
		// reaches it and Result is left unwritten.
		Result.Write(value, context);
	}
}
