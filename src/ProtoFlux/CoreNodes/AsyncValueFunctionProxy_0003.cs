/*
 * Awaits a two-argument asynchronous delegate handed to Execute, using two object inputs, and
 * writes its result to a value output; TResult is the only constrained type.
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
public class AsyncValueFunctionProxy_0003<T0, T1, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, Task<TResult>>> where TResult : unmanaged {
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	/// <summary>
	/// The result of the function
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, Task<TResult>> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		// Arg0 and Arg1 are evaluated once, before the await; a faulted task throws here and skips
		// the write.
		TResult value = await method(arg0, arg1);
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxy_0003() {
		Result = new ValueOutput<TResult>(this);
	}
}
