/*
 * Synchronously calls a two-argument delegate handed to Execute, using two object inputs, and
 * writes its return to a value output; TResult is the only unmanaged type.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Evaluates a delegate
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0003<T0, T1, TResult> : DataModelMethodProxy<Func<T0, T1, TResult>> where TResult : unmanaged {
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	/// <summary>
	/// The result of the function
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, TResult> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		// If the delegate throws, the exception propagates and Result is not written.
		TResult value = method(arg0, arg1);
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_0003() {
		Result = new ValueOutput<TResult>(this);
	}
}
