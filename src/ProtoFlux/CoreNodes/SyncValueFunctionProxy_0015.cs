/*
 * Wraps a five-argument synchronous function with an unmanaged result, written to a value output.
 * Only Arg1 and Arg3 are value inputs, matching the unmanaged constraints on T1 and T3. The
 * remaining arguments are object inputs. Execute reads the five inputs, calls the base-supplied
 * delegate once, and stores its return value.
 */
using System;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0015<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T1 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
	{
		// All inputs are read before the call, so the method receives values evaluated together in
		// this one Execute.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult result = method(arg0, arg1, arg2, arg3, arg4);
		// Runs immediately after the method returns. If the method throws, nothing is written.
		Result.Write(result, context);
	}

	public SyncValueFunctionProxy_0015()
	{
		// Because Result is readonly, it is created in the constructor, and this node is handed to
		// it.
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}
