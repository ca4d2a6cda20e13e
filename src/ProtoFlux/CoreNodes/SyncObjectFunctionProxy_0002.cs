/*
 * Synchronously calls a two-argument delegate handed to Execute, passing a value input then an
 * object input, and stores its return value on an object output.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Evaluates a delegate
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0002<T0, T1, TResult> : DataModelMethodProxy<Func<T0, T1, TResult>> where T0 : unmanaged {
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	/// <summary>
	/// The result of the function
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, TResult> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		TResult value = method(arg0, arg1);
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_0002() {
		// Result is readonly, so it is created here with this node passed in.
		Result = new ObjectOutput<TResult>(this);
	}
}
