/*
 * Awaits a two-argument asynchronous delegate handed to Execute, passing a value input then an
 * object input, and writes its unmanaged result to a value output in the same context.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Asynchronously evaluates an asynchronous delegate
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0002<T0, T1, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, Task<TResult>>> where T0 : unmanaged where TResult : unmanaged {
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	/// <summary>
	/// The result of the function
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, Task<TResult>> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		TResult value = await method(arg0, arg1);
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxy_0002() {
		// Created in the constructor because the field is readonly; the output receives this node.
		Result = new ValueOutput<TResult>(this);
	}
}
