/*
 * Awaits a two-argument asynchronous delegate handed to Execute, passing two value inputs, and
 * publishes the awaited result on an object output; the inputs are read, the delegate is awaited,
 * and the result is written, all with one context.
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
public class AsyncObjectFunctionProxy_0000<T0, T1, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged {
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	/// <summary>
	/// The result of the function
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, Task<TResult>> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		// A faulted or cancelled task throws here, so Result is not written.
		TResult value = await method(arg0, arg1);
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_0000() {
		Result = new ObjectOutput<TResult>(this);
	}
}
