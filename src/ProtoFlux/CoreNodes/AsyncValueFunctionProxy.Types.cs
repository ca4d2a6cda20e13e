/*
 * Wraps an eight-argument delegate returning Task<TResult> as a node whose result is unmanaged, so
 * the awaited value goes to a ValueOutput rather than an object output. Execute evaluates Arg0
 * through Arg7 in order, awaits the delegate and only then writes Result.
 */
#pragma warning disable
using ProtoFlux.Core;
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00D8<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ObjectInput<T7> Arg7;
	/// <summary>
	/// A value port is used here because TResult is constrained to unmanaged.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult val = (await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7));
		Result.Write(val, context);
	}

	public AsyncValueFunctionProxy_00D8()
	{
		// Passes this node to the output, and the assignment has to happen here because Result is
		// readonly.
		Result = new(this);
	}
}
