/*
 * Wraps a strongly typed eight-argument delegate as a graph node. Each class declares one input
 * port per delegate parameter, and its Execute override receives the delegate and the engine
 * context, evaluates the inputs in order from Arg0 to Arg7, and invokes the delegate with them;
 * the function variants also write the return value to a Result port. A port is a ValueInput or
 * ValueOutput when its type parameter is constrained to unmanaged, and an ObjectInput or
 * ObjectOutput otherwise. The _00A6 classes take Arg0 as a value port, while the _00A7 classes
 * take it as an object port with T0 unconstrained. Async variants await the returned Task before
 * writing Result, and sync variants call the delegate inline.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
#pragma warning disable CS1591
namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Node for a Task-returning delegate with no result to publish. T0, T3, T4 and T6 must be
/// unmanaged, and those are the parameters carried by ValueInput ports; T1, T2, T5 and T7 accept
/// any type through ObjectInput ports. Throughout the file the port kind and the unmanaged
/// constraint go together, so when editing, change them in step.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_00A6<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0: unmanaged where T3: unmanaged where T4: unmanaged where T6: unmanaged
{
	/// <summary>
	/// This is a value port because T0 is unmanaged in the _00A6 classes; every _00A7 class
	/// declares Arg0 as an object port instead.
	/// </summary>
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	/// <summary>
	/// T1 has no constraint, so the default(T1) passed to Evaluate is null when T1 is a reference
	/// type.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
	/// <summary>
	/// Reads all eight inputs before calling the delegate, so the delegate works from one set of
	/// values and nothing after the await reads an input again. If the returned Task faults or is
	/// cancelled, the await rethrows and the exception leaves this async method.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// Evaluate takes an ExecutionContext, so the engine context is cast on each call, and
		// default(T0) is passed as the default value. The inputs are evaluated strictly from Arg0
		// to Arg7, one statement each.
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T7));
		// Execute's own Task completes only when the delegate's Task does, so anything awaiting
		// this node also waits for the delegate's work.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Has the same inputs as AsyncMethodProxy_00A6, but the delegate returns Task&lt;TResult&gt;.
/// TResult is constrained to unmanaged, which is why Result is a ValueOutput; for an unconstrained
/// result the object variant is the matching class.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_00A6<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0: unmanaged where T3: unmanaged where T4: unmanaged where T6: unmanaged where TResult: unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
	/// <summary>
	/// Because the field is readonly, only the constructor can assign it, so each node creates one
	/// port and reuses it for every execution.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
	/// <summary>
	/// The result is written only after the awaited Task has produced a value, using the same
	/// context the inputs were read from. A faulted Task throws at the await, so Result is not
	/// written on that run.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// The argument order matters because the delegate is positional. Arg0 feeds the first
		// parameter and Arg7 the last, and the value/object split must match the delegate's
		// parameter types.
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T7));
		// C# evaluates Write's arguments left to right, so the await finishes before Write runs.
		// For example, a delegate whose Task resolves to 42 writes 42 to Result once it resolves,
		// not at the moment Execute starts.
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}
	/// <summary>
	/// The new output is constructed with this node. Since Result is readonly, this constructor is
	/// the only place it can be set, and it runs before any Execute call on the instance.
	/// </summary>
	public AsyncValueFunctionProxy_00A6()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Counterpart of AsyncValueFunctionProxy_00A6 for a TResult with no unmanaged constraint. The
/// result leaves through an ObjectOutput and may be a reference type, including null.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_00A6<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0: unmanaged where T3: unmanaged where T4: unmanaged where T6: unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
	/// <summary>
	/// An ObjectOutput rather than a ValueOutput, because TResult is unconstrained here. Otherwise
	/// it mirrors the value variant's Result.
	/// </summary>
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
	/// <summary>
	/// The body is identical to the value variant's; only the output port type differs, and
	/// Write&lt;TResult&gt; is called against an ObjectOutput.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T7));
		// The awaited result, which may be null for a reference TResult, is written after the
		// delegate's Task completes. If the Task throws, the write is skipped.
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}
	/// <summary>
	/// Creates the object output with this node. This must happen here because the field is
	/// readonly.
	/// </summary>
	public AsyncObjectFunctionProxy_00A6()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// First of the _00A7 classes. T0 drops its unmanaged constraint and Arg0 becomes an ObjectInput;
/// otherwise the port layout matches the _00A6 classes. It derives from DataModelMethodProxy and
/// takes an Action, so nothing is awaited or returned.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_00A7<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T3: unmanaged where T4: unmanaged where T6: unmanaged
{
	/// <summary>
	/// Arg0 is an object port because T0 is unconstrained in the _00A7 classes, so the default(T0)
	/// fallback is null for a reference T0.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
	/// <summary>
	/// Runs to completion synchronously. It evaluates every input, then invokes the delegate, and
	/// any exception thrown by the delegate propagates straight out of Execute.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// Same order and default handling as in the async classes. Only the port type for Arg0
		// changes the call, from a value input to an object input.
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T7));
		// The Action's return is void, so the node publishes nothing; its only effect is whatever
		// the delegate does with the eight arguments.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Sync function with an unmanaged TResult, so the result goes out through a ValueOutput. The
/// delegate returns TResult directly rather than a Task.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_00A7<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T3: unmanaged where T4: unmanaged where T6: unmanaged where TResult: unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
	/// <summary>
	/// Assigned once in the constructor and written on every successful Execute.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
	/// <summary>
	/// Evaluates all inputs, calls the delegate, and writes its return value in a single statement.
	/// If the delegate throws, Write is never reached and Result keeps whatever it held before.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T7));
		// Write's arguments are evaluated left to right. Result is taken first, then the delegate
		// runs with the eight values, then the context is cast, and only then does Write store the
		// value.
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}
	/// <summary>
	/// The readonly Result output is created here and handed this node.
	/// </summary>
	public SyncValueFunctionProxy_00A7()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Sync function whose TResult is unconstrained, so the return value, possibly a reference or null,
/// goes out through an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_00A7<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T3: unmanaged where T4: unmanaged where T6: unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
	/// <summary>
	/// An object output, matching the unconstrained TResult of this class.
	/// </summary>
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
	/// <summary>
	/// The same sequence as the value variant: evaluate Arg0 through Arg7, call the delegate, then
	/// write its return to Result.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T7));
		// The delegate's return is written directly with no await, so Result is updated before
		// Execute returns.
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}
	/// <summary>
	/// The readonly object output is created here and handed this node.
	/// </summary>
	public SyncObjectFunctionProxy_00A7()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Async method proxy in the _00A7 layout. Arg0 takes any T0 through an ObjectInput, and the
/// delegate returns a plain Task with no result.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_00A7<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T3: unmanaged where T4: unmanaged where T6: unmanaged
{
	/// <summary>
	/// An object port, because T0 has no unmanaged constraint in this class.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
	/// <summary>
	/// Every input is read before the first await, so later changes to connected values do not
	/// reach this call. An exception from the delegate's Task rethrows at the await.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// Evaluation runs in parameter order from Arg0 to Arg7, each with its own default(T)
		// passed as the default value.
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T7));
		// The node's Task ends when the delegate's Task ends; there is no output to write.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Async function in the _00A7 layout with an unmanaged TResult, so Result is a ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_00A7<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T3: unmanaged where T4: unmanaged where T6: unmanaged where TResult: unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
	/// <summary>
	/// Readonly, so the constructor must create it.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
	/// <summary>
	/// Reads all inputs, awaits the delegate, and then writes the value. If the await throws,
	/// nothing is written.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T7));
		// The await completes before Write is called, so the value written is the resolved
		// TResult, not the Task.
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}
	/// <summary>
	/// Creates the value output with this node, the only place the readonly field can be assigned.
	/// </summary>
	public AsyncValueFunctionProxy_00A7()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Async function in the _00A7 layout with an unconstrained TResult, so the result leaves through
/// an ObjectOutput and T0 through TResult carry the fewest constraints in the file.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_00A7<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T3: unmanaged where T4: unmanaged where T6: unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
	/// <summary>
	/// An object output, so a reference-type or null result can be published.
	/// </summary>
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
	/// <summary>
	/// Same flow as the other async functions: read Arg0 to Arg7, await the delegate, then write
	/// the result with the same context.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T7));
		// The Write happens only after a successful await. If the delegate's Task faults, the
		// exception propagates and Result is left as it was.
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}
	/// <summary>
	/// Creates the object output with this node, the only assignment of the readonly Result.
	/// </summary>
	public AsyncObjectFunctionProxy_00A7()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}
}
