/*
 * Wraps a five-argument synchronous method with no result as a node. Execute reads Arg0 to Arg4
 * from the context and calls the delegate supplied by the DataModelMethodProxy base directly,
 * without awaiting. Arg0, Arg1 and Arg3 are value inputs because their types are unmanaged, and
 * Arg2 and Arg4 are object inputs.
 */
using System;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[global::ProtoFlux.Core.NodeName("Method Proxy", false)]
public class SyncMethodProxy_0014<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		// The call happens only after all five inputs have been read. Any exception it throws
		// leaves Execute.
		method(arg0, arg1, arg2, arg3, arg4);
	}
}
