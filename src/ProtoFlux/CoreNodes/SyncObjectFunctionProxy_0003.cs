/*
 * Synchronously calls a two-argument delegate handed to Execute, using two unconstrained object
 * inputs, and writes its return value to an object output.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Evaluates a delegate
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0003<T0, T1, TResult> : DataModelMethodProxy<Func<T0, T1, TResult>> {
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	/// <summary>
	/// The result of the function
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, TResult> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		// If the delegate throws, the exception propagates before Result.Write runs.
		TResult value = method(arg0, arg1);
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_0003() {
		Result = new ObjectOutput<TResult>(this);
	}
}
