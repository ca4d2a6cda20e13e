/*
 * Turns an eight-argument delegate that returns a plain Task into a graph node. The base class
 * supplies the delegate and context and calls Execute. Execute reads all eight inputs through the
 * context, then awaits the delegate with them. There is no output, so finishing the awaited task
 * is the node's only result.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00C1<T0, T1, T2, T3, T4, T5, T6, T7> 
	: DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task>> 
	where T1 : unmanaged
	where T2 : unmanaged
	where T3 : unmanaged
	where T4 : unmanaged
	where T5 : unmanaged
{
	/// <summary>
	/// Arg0, Arg6 and Arg7 are object inputs with unconstrained type parameters. Arg1 to Arg5 are
	/// value inputs, and their type parameters carry the unmanaged constraint.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// All inputs are read, Arg0 through Arg7, before the delegate runs. Each read passes
		// default of its type as the fallback argument.
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, (ExecutionContext)(context), default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, (ExecutionContext)(context), default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, (ExecutionContext)(context), default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, (ExecutionContext)(context), default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, (ExecutionContext)(context), default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, (ExecutionContext)(context), default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, (ExecutionContext)(context), default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, (ExecutionContext)(context), default(T7));
		// If the delegate throws or its task faults, the exception propagates out of Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
