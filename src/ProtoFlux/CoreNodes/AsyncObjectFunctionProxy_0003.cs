/*
 * Awaits a two-argument asynchronous delegate handed to Execute, using two object inputs with no
 * type constraints, and places the result on an object output after the task completes.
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
public class AsyncObjectFunctionProxy_0003<T0, T1, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, Task<TResult>>> {
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	/// <summary>
	/// The result of the function
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, Task<TResult>> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		// A faulted or cancelled task throws here, leaving Result unwritten.
		TResult value = await method(arg0, arg1);
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_0003() {
		Result = new ObjectOutput<TResult>(this);
	}
}
