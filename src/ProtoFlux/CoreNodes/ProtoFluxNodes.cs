/*
 * Lets a ProtoFlux graph call a delegate that takes six parameters. Each Execute reads Arg0
 * through Arg5 from the execution context in order, passes them to the delegate it is given, and
 * for the function variants writes the return value to Result. Synchronous classes derive from
 * DataModelMethodProxy and invoke an Action or Func directly; asynchronous ones derive from
 * DataModelAsyncMethodProxy and await a Task or Task<TResult>. Each argument's port kind follows
 * its type constraint: an unmanaged type parameter gets a ValueInput, any other gets an
 * ObjectInput, and Result is a ValueOutput only when TResult is unmanaged. The classes share no
 * state, and each node holds only its own ports.
 */
using System;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Wraps a Func that returns TResult. T0, T2, T3 and T4 are unmanaged and arrive through ValueInput
/// ports, while T1, T5 and the unconstrained TResult use object ports. The same display name is
/// given to the other synchronous function proxies in this file, so it does not tell them apart.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_0022<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	/// <summary>
	/// Unlike Result, the input ports are neither readonly nor created in the constructor. Execute
	/// reads whichever port each field holds at the moment it runs.
	/// </summary>
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	/// <summary>
	/// Readonly and assigned in the constructor, so it is set once per node and refers to an output
	/// built with this instance.
	/// </summary>
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	/// <summary>
	/// Reads the six inputs, calls method, then writes its return value. If method throws, the
	/// Write call is never reached and this run writes nothing to Result.
	/// </summary>
	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		// Arguments are evaluated one at a time from Arg0 to Arg5, all before method is called.
		// Each call casts the engine context to the runtime ExecutionContext and passes
		// default(T0) as its third argument; for an unmanaged T0 such as int, that is 0.
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		// T1 has no constraint, so default(T1) is null when T1 is a reference type and the zeroed
		// value otherwise.
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		// The positions must line up exactly with Arg0..Arg5. The types alone do not stop two
		// arguments of the same type, such as Arg2 and Arg3 when both are int, from being swapped.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
		// Runs only after method returns, and writes through the same context the inputs were read
		// from.
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}

	/// <summary>
	/// Passing this binds the new output to this node. Because the field is readonly, a constructor
	/// is the only place it can be assigned.
	/// </summary>
	public SyncObjectFunctionProxy_0022()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Async counterpart with no result. It wraps a Func that returns a plain Task and uses the same
/// ValueInput and ObjectInput split as the class above.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_0022<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, System.Threading.Tasks.Task>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	/// <summary>
	/// All six inputs are read before the first await, so they come from the context as it stands
	/// when Execute starts, not as it stands once the task completes.
	/// </summary>
	protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, System.Threading.Tasks.Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		// Execute's own task completes only when the delegate's task does. A faulted or cancelled
		// task rethrows here.
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>
/// Async function whose TResult is also constrained to unmanaged, so the awaited value goes to a
/// ValueOutput. The object variant below has the same shape for an unconstrained TResult, and both
/// carry the same display name.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0022<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	/// <summary>
	/// Reads the arguments the same way as the synchronous proxies, then awaits the
	/// Task&lt;TResult&gt; and writes the unwrapped value.
	/// </summary>
	protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		// Execution may resume after other work has run. The write that follows uses the context
		// object captured when Execute was called.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		// Not reached if the awaited task faults or is cancelled, so no result is written for that
		// run.
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}

	/// <summary>
	/// Result is a ValueOutput here because TResult is constrained to unmanaged. The object
	/// function variant builds an ObjectOutput instead.
	/// </summary>
	public AsyncValueFunctionProxy_0022()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Identical to the value variant above except that TResult is unconstrained, so Result is an
/// ObjectOutput and can receive a null return.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0022<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	/// <summary>
	/// The arguments are read synchronously before the await. The Result write happens only after
	/// the returned task completes successfully.
	/// </summary>
	protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		// If method returns a task that resolves to null, that null becomes val and is passed on
		// to Write unchanged.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}

	public AsyncObjectFunctionProxy_0022()
	{
		// ObjectOutput matches the missing unmanaged constraint on TResult. Keep the two in step
		// if the constraint changes.
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// In this class T0 and T1 are unconstrained and read through ObjectInput, T2 to T4 are unmanaged
/// ValueInputs, and T5 is an object input. It wraps an Action, so there is no Result and nothing is
/// written back.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_0023<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	/// <summary>
	/// Evaluates every input even though nothing is returned. Any effect of the node comes only
	/// from what method does with the six values.
	/// </summary>
	protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
	{
		// Arg0 and Arg1 are object ports here, so default(T0) and default(T1) are null when those
		// types are reference types.
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		// Because the Action returns void, Execute finishes as soon as this call returns. An
		// exception from method propagates to the caller of Execute.
		method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>
/// Synchronous function with an unmanaged TResult, so Result is a ValueOutput. Otherwise it matches
/// the object variant that follows.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_0023<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, TResult>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	/// <summary>
	/// Same read, call, write sequence as the other synchronous functions, with Arg0 and Arg1 read
	/// through object ports.
	/// </summary>
	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		// The return value is written only if this call completes without throwing.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}

	/// <summary>
	/// A ValueOutput is chosen because TResult carries the unmanaged constraint in this class.
	/// </summary>
	public SyncValueFunctionProxy_0023()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}
/// <summary>
/// TResult is unconstrained here, so the return value goes to an ObjectOutput, and a null return is
/// passed to Write unchanged.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_0023<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, TResult>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	/// <summary>
	/// Evaluates Arg0 to Arg5 in order, calls method once, and writes the single returned value.
	/// </summary>
	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}

	/// <summary>
	/// Builds the object output for this node. It is the only assignment the readonly field
	/// receives.
	/// </summary>
	public SyncObjectFunctionProxy_0023()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Async method with the same port layout as the synchronous method proxy just above: object ports
/// for Arg0, Arg1 and Arg5, value ports for the rest.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_0023<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, System.Threading.Tasks.Task>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	/// <summary>
	/// All inputs are evaluated before the await. A change to an input after Execute starts does
	/// not reach this call.
	/// </summary>
	protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, System.Threading.Tasks.Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		// Nothing is written after the await. Completion of Execute's task is the only signal that
		// method's task has finished.
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>
/// Async function with an unmanaged TResult and the same argument layout as the class above, so its
/// result goes to a ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0023<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, System.Threading.Tasks.Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	/// <summary>
	/// Reads the arguments, awaits the delegate's task, then writes its value through the captured
	/// context.
	/// </summary>
	protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		// If the task faults or is cancelled, the exception surfaces here and the following Write
		// is skipped.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}

	/// <summary>
	/// ValueOutput matches the unmanaged constraint on TResult.
	/// </summary>
	public AsyncValueFunctionProxy_0023()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same as the value variant above except that TResult is unconstrained, so Result is an
/// ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0023<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, System.Threading.Tasks.Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	/// <summary>
	/// Arguments are taken from the context synchronously. The result is written only after the
	/// awaited task succeeds.
	/// </summary>
	protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		// A null result from the task is passed to Write as-is.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}

	/// <summary>
	/// Creates the object output bound to this node. The readonly field cannot be reassigned later.
	/// </summary>
	public AsyncObjectFunctionProxy_0023()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Method proxy whose T0, T1, T3 and T4 are unmanaged ValueInputs and whose object inputs are Arg2
/// and Arg5. Like the other Action wrappers, it has no output.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_0024<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	/// <summary>
	/// Evaluates the six inputs in order and then invokes the Action once with them.
	/// </summary>
	protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
	{
		// Arg0 and Arg1 are value ports here, so default(T0) and default(T1) are the zeroed values
		// of those unmanaged types, for example 0 for an int.
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		// The call runs synchronously. Any exception from method leaves this node with nothing
		// written, because it has no output.
		method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
