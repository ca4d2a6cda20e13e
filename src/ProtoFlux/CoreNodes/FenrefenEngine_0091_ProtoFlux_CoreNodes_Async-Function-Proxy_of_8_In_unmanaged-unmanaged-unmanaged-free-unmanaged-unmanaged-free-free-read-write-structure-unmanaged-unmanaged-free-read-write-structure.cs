/*
 * Wraps a delegate that takes eight arguments and returns a task as a graph node, in three forms:
 * one that only awaits the task, one that writes an unmanaged result to a value output, and one
 * that writes any other result to an object output. Slots 1, 2, 3, 5 and 6 are constrained to
 * unmanaged types and are read through value inputs, while slots 0, 4 and 7 accept any type and
 * are read through object inputs. Each Execute reads all eight inputs from the same context in
 * slot order, calls the delegate passed in by the base class, and awaits it. Any result is written
 * back with that same context only after the task completes.
 */
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0091<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ValueInput<T6> Arg6;

	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// All eight inputs are read before the delegate is called, so the method sees their values as
	/// of this moment and not as of when the task finishes.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// If the task faults or is canceled, the await rethrows and the exception leaves Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Used when TResult is unmanaged, which the constraint enforces so that the result can go through
/// a value output.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0091<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ValueInput<T6> Arg6;

	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// Readonly and built in the constructor with this node as its owner, so the output slot exists
	/// from construction onward and cannot be swapped.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Runs only after the awaited task completes successfully; a faulted task leaves Result
		// unwritten.
		Result.Write(val, context);
	}

	public AsyncValueFunctionProxy_0091()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same as the value variant but without the unmanaged constraint on TResult, so references and
/// other managed results go through an object output.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0091<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ValueInput<T6> Arg6;

	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}

	public AsyncObjectFunctionProxy_0091()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}
}
