/*
 * Exposes an Action of seven arguments as a synchronous graph node. Execute evaluates Arg0 through
 * Arg6 in order and calls the delegate directly, with nothing awaited and no output written. Arg2,
 * Arg4 and Arg5 use ValueInput to match the unmanaged constraints on T2, T4 and T5; the rest use
 * ObjectInput.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.CoreNodes;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_004B<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		// Each of the seven Evaluate calls gets default(T) as its second argument, and all of them
		// complete before the delegate is called.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// The call is synchronous, so the delegate's work is done, or its exception thrown, before
		// Execute returns.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
