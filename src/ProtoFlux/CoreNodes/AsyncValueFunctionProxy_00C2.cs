/*
 * Does the same as the 00C1 async value-function proxy, but Arg0 is a value input and Arg1 an
 * object input. Execute reads all eight inputs through the context and awaits the delegate. It
 * then writes the unmanaged TResult to the value output Result; if the delegate or task fails, the
 * write is skipped.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00C2<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// Value inputs (Arg0, Arg2 to Arg5) match the unmanaged type parameters. Object inputs (Arg1,
	/// Arg6, Arg7) match the unconstrained ones.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Result is set only in the constructor, since it is readonly.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// All inputs are evaluated in order before the delegate is invoked, each with default of
		// its type as the fallback argument.
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, (ExecutionContext)(context), default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, (ExecutionContext)(context), default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, (ExecutionContext)(context), default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, (ExecutionContext)(context), default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, (ExecutionContext)(context), default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, (ExecutionContext)(context), default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, (ExecutionContext)(context), default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, (ExecutionContext)(context), default(T7));
		TResult t9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Result is written only once the await has completed with a value.
		ExecutionContextExtensions.Write<TResult>(Result, t9, (ExecutionContext)(context));
	}

	public AsyncValueFunctionProxy_00C2()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
