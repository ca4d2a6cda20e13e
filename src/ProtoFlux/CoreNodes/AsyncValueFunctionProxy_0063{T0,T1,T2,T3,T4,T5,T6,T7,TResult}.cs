/*
 * Bridges a flux node to an asynchronous eight-argument delegate whose TResult is constrained to
 * unmanaged, so the awaited value leaves through a ValueOutput. Inputs at positions 2, 3, 4 and 7
 * are unmanaged ValueInputs, and the others are ObjectInputs. All eight are evaluated into locals
 * before the delegate starts, so the call receives the values read at that moment.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux;
using Elements.Core;
using FenrefenEngine;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0063<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ValueInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// Result.Write runs only after the awaited task completes successfully, and a fault skips
		// it.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}

	public AsyncValueFunctionProxy_0063()
	{
		// Result is readonly, so this constructor is the only place it can be bound to this node.
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}
