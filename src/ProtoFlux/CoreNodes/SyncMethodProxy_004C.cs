/*
 * Exposes an Action of seven arguments as a synchronous graph node. The input layout is Arg0,
 * Arg1, Arg4 and Arg5 as ValueInput slots, matching the unmanaged constraints on T0, T1, T4 and
 * T5, and Arg2, Arg3 and Arg6 as ObjectInput slots. Execute evaluates all seven inputs and then
 * calls the delegate.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.CoreNodes;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_004C<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		// The inputs are read in order from Arg0 to Arg6, each with default(T) passed to Evaluate.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// The delegate runs inside Execute and returns nothing. An exception from it leaves
		// Execute directly.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
