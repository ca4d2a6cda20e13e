using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using global::ProtoFlux.Core;
using global::ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Awaited function with the 0056 argument layout; the unmanaged result is exposed through a value
/// output. The object-result variant differs only in output kind.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0056<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_0056()
	{
		// Owned by this node and created at construction, before any execution.
		Result = new ValueOutput<TResult>((Node)this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Inputs are read in argument order before the call; nothing is evaluated after the await
		// resumes.
		T0 arg = Arg0.Evaluate((ExecutionContext)(object)context);
		T1 arg2 = Arg1.Evaluate((ExecutionContext)(object)context);
		T2 arg3 = Arg2.Evaluate((ExecutionContext)(object)context);
		T3 arg4 = Arg3.Evaluate((ExecutionContext)(object)context);
		T4 arg5 = Arg4.Evaluate((ExecutionContext)(object)context);
		T5 arg6 = Arg5.Evaluate((ExecutionContext)(object)context);
		T6 arg7 = Arg6.Evaluate((ExecutionContext)(object)context);
		T7 arg8 = Arg7.Evaluate((ExecutionContext)(object)context);
		TResult result = await method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		// Written only after the awaited task succeeds; a faulted task leaves the output
		// unwritten.
		Result.Write<TResult>(result, (ExecutionContext)(object)context);
	}
}
