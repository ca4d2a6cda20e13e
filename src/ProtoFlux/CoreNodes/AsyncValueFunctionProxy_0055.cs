/*
 * Exposes an eight-argument delegate that returns Task<TResult> as a graph node, where TResult is
 * unmanaged. Execute evaluates the inputs, awaits the delegate, and writes the resulting value to
 * Result.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using global::ProtoFlux.Core;
using global::ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0055<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// Unmanaged slots 1, 3, 5 and 7 read through ValueInput, and slots 0, 2, 4 and 6 read through
	/// ObjectInput.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// The unmanaged constraint on TResult lets the result go out through a ValueOutput rather than
	/// an ObjectOutput.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_0055()
	{
		// Result is bound to this node here, because the readonly field can only be assigned at
		// construction.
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
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Reached only once the awaited task completes successfully. The cast through object
		// throws InvalidCastException if context is not an ExecutionContext.
		Result.Write<TResult>(result, (ExecutionContext)(object)context);
	}
}
