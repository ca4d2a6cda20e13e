/*
 * Synchronously calls a two-argument delegate handed to Execute, passing a value input then an
 * object input, and writes its unmanaged return to a value output.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Evaluates a delegate
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0002<T0, T1, TResult> : DataModelMethodProxy<Func<T0, T1, TResult>> where T0 : unmanaged where TResult : unmanaged {
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	/// <summary>
	/// The result of the function
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, TResult> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		TResult value = method(arg0, arg1);
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_0002() {
		// Created here because the field is readonly; the output receives this node.
		Result = new ValueOutput<TResult>(this);
	}
}
