/*
 * Wraps an asynchronous seven-argument function and publishes its result on an object output.
 * Execute evaluates Arg0 to Arg6 in order, awaits the method, and then writes the value to Result.
 * Only T2 to T5 are constrained to unmanaged and read via ValueInput, while T0, T1 and T6 use
 * ObjectInput.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable 162

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0043<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
where T2 : unmanaged
where T3 : unmanaged
where T4 : unmanaged
where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val, context);
	}

	public AsyncObjectFunctionProxy_0043()
	{
		// Result is readonly, so this constructor is the one place it can be created, and the new
		// output is given this node.
		Result = new ObjectOutput<TResult>(this);
	}
}
