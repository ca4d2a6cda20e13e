/*
 * Six graph nodes that call eight-parameter delegates from a ProtoFlux graph. Three are
 * synchronous (an Action and two Func variants) built on DataModelMethodProxy, and three are
 * asynchronous, built on DataModelAsyncMethodProxy. In every class, parameters 0, 1 and 6 are
 * constrained to unmanaged and read through ValueInput ports, while the other five use
 * ObjectInput. Each Execute evaluates all eight inputs in order and invokes the delegate; the
 * function variants then write its return value to a Result port created in the constructor. The
 * synchronous variants write before Execute returns, and the asynchronous ones only after the
 * delegate's task completes.
 */
using ProtoFlux.Core;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous Action node. Action returns nothing, so there is no Result port and Execute ends as
/// soon as the delegate returns.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_00BC<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// Arg0, Arg1 and Arg6 are the ValueInput ports that match the class's unmanaged constraints on
	/// T0, T1 and T6; every other argument is an ObjectInput.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Execute returns void here, so all of the work, including any exception from the delegate,
	/// happens on the caller's stack.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// Inputs are evaluated from Arg0 through Arg7, and all of them finish before the call.
		// Each Evaluate gets default(T) as its fallback, so an int parameter would fall back to 0
		// and a reference parameter to null.
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T7));
		// The delegate is invoked directly and nothing here catches its exceptions, so they leave
		// Execute.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Synchronous function node for an unmanaged TResult, whose return value is exposed through a
/// ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_00BC<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Readonly and assigned in the constructor, so the port instance cannot be replaced once the
	/// node exists.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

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
		// The result is written right after the call returns. If the delegate throws, the write
		// below is skipped and Result is not written for this call.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}

	public SyncValueFunctionProxy_00BC()
	{
		// The port gets a reference to this node. It has to be set here because a readonly field
		// can only be assigned during construction.
		Result = new ValueOutput<TResult>((Node)this);
	}
}
/// <summary>
/// Counterpart of the value function node for a TResult without the unmanaged constraint, so
/// reference-type results go through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00BC<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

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
		// A null return is possible for reference types and is handed to Write unchanged.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}

	public SyncObjectFunctionProxy_00BC()
	{
		// Same construction pattern as the value variant, but with an ObjectOutput, because
		// TResult may be any type.
		Result = new ObjectOutput<TResult>((Node)this);
	}
}
/// <summary>
/// Asynchronous method node. The delegate returns a Task, so there is no Result port, and Execute's
/// task finishes when the delegate's task does.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00BC<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// All inputs are read before the first await. Their values therefore reflect the graph state
	/// when Execute starts, not when the task completes.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T7));
		// Awaiting turns a faulted or cancelled task into an exception that leaves Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Asynchronous function node for an unmanaged TResult; the awaited value goes to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00BC<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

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
		// The context passed to Execute is used again after this await for the write, so it must
		// still be usable once the delegate's task completes.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// This write runs only after the task completes successfully; a faulted or cancelled task
		// skips it.
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}

	public AsyncValueFunctionProxy_00BC()
	{
		Result = new ValueOutput<TResult>((Node)this);
	}
}
/// <summary>
/// Asynchronous function node for a TResult without the unmanaged constraint, so the awaited value
/// is exposed through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00BC<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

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
		// As in the value variant, the inputs were captured before this await, and a null result
		// from a reference-type task is possible.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}

	public AsyncObjectFunctionProxy_00BC()
	{
		// The constructor is the only place Result is assigned, so every instance gets exactly one
		// output port tied to itself.
		Result = new ObjectOutput<TResult>((Node)this);
	}
}
