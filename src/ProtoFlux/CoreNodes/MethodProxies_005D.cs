/*
 * Wraps a delegate of eight parameters as a graph node, in six forms: synchronous and
 * asynchronous, each either returning nothing, returning an unmanaged value or returning any other
 * value. Each node exposes one input port per parameter. It uses a ValueInput port for the
 * unmanaged parameters T1, T5 and T7 and an ObjectInput port for T0, T2, T3, T4 and T6. The base
 * proxy class hands the delegate and the engine context to Execute, which reads the eight ports in
 * order, calls the delegate and, in the function forms, writes the return value to the Result
 * output. The asynchronous forms await the returned task before writing anything.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Node for an Action of eight parameters; it has no output port, so its only effect is whatever
/// the delegate itself does.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_005D<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// The port kind follows the type constraint: parameters without the unmanaged constraint use
	/// ObjectInput, while T1, T5 and T7, which are unmanaged, use ValueInput; every class in this
	/// file repeats this layout.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ValueInput<T7> Arg7;

	/// <summary>
	/// Receives the delegate from the base proxy together with the current context, and evaluates
	/// every port once, in order from Arg0 to Arg7, so all argument values are fixed before the
	/// delegate runs.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// Each Evaluate call is passed the default of its port type as the last argument: null for
		// a reference T0, and a zero value such as 0 for int or false for bool on the ValueInput
		// ports.
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// Nothing is caught here, so an exception thrown by the delegate propagates out of
		// Execute.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Has the same inputs as the method proxy but wraps a Func whose TResult is unmanaged, which is
/// what allows a ValueOutput port; SyncObjectFunctionProxy_005D covers results without that
/// constraint.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_005D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ValueInput<T7> Arg7;

	/// <summary>
	/// Readonly and created in the constructor with this node as owner, so the port exists for the
	/// node's whole lifetime and is never replaced.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_005D()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// The result is held in a local, so it is written only after the delegate returns
		// normally; if the delegate throws, Result is not written on this run.
		TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The value goes out through the same context that was used to evaluate the eight inputs
		// above.
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, result, context);
	}
}
/// <summary>
/// Identical to the value form except that TResult has no unmanaged constraint, so the result is
/// published on an ObjectOutput; a null result from the delegate is written as it is, with no
/// check.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_005D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ValueInput<T7> Arg7;

	/// <summary>
	/// An ObjectOutput rather than a ValueOutput, because TResult may be a reference type here.
	/// </summary>
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_005D()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, result, context);
	}
}
/// <summary>
/// Asynchronous counterpart of SyncMethodProxy_005D: the delegate returns a Task, and the node
/// derives from DataModelAsyncMethodProxy, which receives the Task that Execute produces.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_005D<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T1 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ValueInput<T7> Arg7;

	/// <summary>
	/// The arguments are read synchronously before the first await, so they reflect the port values
	/// when Execute starts, not when the task completes.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// Because of the await, a faulted or cancelled task surfaces as an exception from the Task
		// returned by Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Async form of the value function proxy: the delegate returns Task&lt;TResult&gt; with an
/// unmanaged TResult, and the result is published on a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_005D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ValueInput<T7> Arg7;

	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_005D()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// The await unwraps the value of the task, so the write on the next line happens only
		// after the task has completed successfully.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The write after the await uses the same context that Execute received at the start, so
		// the result goes to the invocation that began the call.
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, result, context);
	}
}
/// <summary>
/// Async form for results without the unmanaged constraint, so the awaited value is written to an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_005D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ValueInput<T7> Arg7;

	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_005D()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// If the task faults, the exception propagates past this line and Result is left unwritten
		// on this run.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, result, context);
	}
}
