/*
 * Wraps a five-argument synchronous function as a node. Its unmanaged TResult lets the return
 * value go to a value output. Arg0, Arg1 and Arg3 are value inputs because their types are
 * unmanaged, while Arg2 and Arg4 accept any type. Execute evaluates the arguments, calls the
 * DataModelMethodProxy delegate, and writes Result.
 */
using System;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0014<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
	{
		// Inputs are evaluated in order 0 to 4, each with its type's default passed as the second
		// argument, before the method is called.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult result = method(arg0, arg1, arg2, arg3, arg4);
		// The write happens only when the method returns. A throw leaves Result unwritten.
		Result.Write(result, context);
	}

	public SyncValueFunctionProxy_0014()
	{
		// Result is readonly and is therefore created here, with the node passed to it.
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}
