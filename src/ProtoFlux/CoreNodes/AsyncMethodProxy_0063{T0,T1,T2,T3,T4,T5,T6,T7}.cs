/*
 * Bridges a flux node to an asynchronous delegate that takes eight arguments and returns a plain
 * Task. Execute reads all eight inputs from the context in order, Arg0 through Arg7, then calls
 * the delegate with them and awaits it. The parameters constrained to unmanaged (T2, T3, T4 and
 * T7) come in through ValueInput, and the others through ObjectInput.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux;
using Elements.Core;
using FenrefenEngine;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0063<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T7 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ValueInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	/// <summary>
	/// Nothing is written back, because the awaited Task only signals completion. If that task
	/// faults, await rethrows its exception out of this method.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
