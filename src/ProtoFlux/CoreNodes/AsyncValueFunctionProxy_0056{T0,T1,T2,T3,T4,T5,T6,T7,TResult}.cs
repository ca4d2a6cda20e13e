/*
 * Exposes an eight-argument delegate that returns Task<TResult> as a graph node, with TResult
 * unmanaged. Execute reads the inputs from Arg0 to Arg7, awaits the call, and writes the value to
 * Result.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using global::ProtoFlux.Core;
using global::ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0056<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// Unmanaged slots 0, 3, 5 and 7 use ValueInput, and slots 1, 2, 4 and 6 use ObjectInput.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// TResult is constrained to unmanaged, so the result is carried by a ValueOutput that is bound
	/// to this node in the constructor.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_0056()
	{
		Result = new ValueOutput<TResult>((Node)this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// All eight inputs are fixed before this call. If the delegate throws or its task faults,
		// the exception leaves Execute.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Written only after a successful await. The cast through object throws
		// InvalidCastException if context is not an ExecutionContext.
		Result.Write<TResult>(result, (ExecutionContext)(object)context);
	}
}
