/*
 * Synchronously calls a two-argument delegate handed to Execute, passing an object input then a
 * value input, and writes the return value to an object output.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Evaluates a delegate
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0001<T0, T1, TResult> : DataModelMethodProxy<Func<T0, T1, TResult>> where T1 : unmanaged {
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	/// <summary>
	/// The result of the function
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, TResult> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		TResult value = method(arg0, arg1);
		// Written with the same context that was used to read the inputs.
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_0001() {
		Result = new ObjectOutput<TResult>(this);
	}
}
