/*
 * Synchronously calls a two-argument delegate handed to Execute, passing two value inputs, and
 * writes the returned value to an object output in the same context.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Evaluates a delegate
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0000<T0, T1, TResult> : DataModelMethodProxy<Func<T0, T1, TResult>> where T0 : unmanaged where T1 : unmanaged {
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	/// <summary>
	/// The result of the function
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, TResult> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		// An exception from the delegate propagates from here, and Result is not written.
		TResult value = method(arg0, arg1);
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_0000() {
		Result = new ObjectOutput<TResult>(this);
	}
}
