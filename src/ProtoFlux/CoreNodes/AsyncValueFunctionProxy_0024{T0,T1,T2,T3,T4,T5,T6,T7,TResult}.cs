/*
 * Awaits an eight-argument delegate that returns Task<TResult> and publishes the result. TResult
 * is constrained to unmanaged, so the result goes out through a ValueOutput. The argument inputs
 * follow the same split as the other proxies: Arg2 and Arg5 are unconstrained ObjectInputs, and
 * the rest are unmanaged ValueInputs.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0024<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_0024()
	{
		// The output is created once, in the constructor, because the field is readonly and bound
		// to this node.
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Every input is evaluated against the same context, from Arg0 through Arg7, before the
		// delegate runs.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult result9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Runs only after the awaited task completes, so a faulted or cancelled task leaves Result
		// unwritten.
		Result.Write(result9, context);
	}
}
