/*
 * Turns a seven-parameter Action into a graph node. Execute evaluates Arg0 to Arg6 against the
 * context and calls the delegate synchronously. The unmanaged T0, T1, T5 and T6 use value inputs,
 * and T2 to T4 use object inputs.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable CS1591
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy", false)]
public class SyncMethodProxy_001C<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T1 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		// Nothing is awaited, so Execute returns once the delegate returns. An exception thrown by
		// the delegate propagates directly to the caller.
		method((Arg0.Evaluate(context, default(T0))), (Arg1.Evaluate(context, default(T1))), (Arg2.Evaluate(context, default(T2))), (Arg3.Evaluate(context, default(T3))), (Arg4.Evaluate(context, default(T4))), (Arg5.Evaluate(context, default(T5))), (Arg6.Evaluate(context, default(T6))));
	}
}
