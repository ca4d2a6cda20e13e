#pragma warning disable CS0109

using Elements.Core;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenrefenEngine;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Calls an Action synchronously; it has no output, so the delegate's own effects are its only
/// result.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0077<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T3 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// ObjectInput because T0 has no unmanaged constraint in this class, so reference types are
	/// accepted.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	/// <summary>
	/// ValueInput is used where the type parameter is unmanaged, which holds for T3 and T7.
	/// </summary>
	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// Each argument is evaluated before the delegate runs, starting with Arg0; default(T0) is
		// null when T0 is a reference type.
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// This method does not catch exceptions, so an exception thrown by the delegate propagates
		// out of Execute.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Function variant for an unmanaged TResult, which lets Result be a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0077<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T3 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Created in the constructor and bound to this node; because it is readonly, the node keeps
	/// the same output object for its lifetime.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// The delegate is called first and its return value is then written; if the delegate
		// throws, Write is never reached.
		ExecutionContextExtensions.Write<TResult>(Result, method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
	}

	public SyncValueFunctionProxy_0077()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Same as the value variant, except that TResult is unconstrained and the result goes through an
/// ObjectOutput; a null return is passed to Write unchanged.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0077<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T3 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Readonly output, assigned once in the constructor.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		ExecutionContextExtensions.Write<TResult>(Result, method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
	}

	public SyncObjectFunctionProxy_0077()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Asynchronous counterpart of the method proxy: the delegate returns a Task that Execute awaits,
/// so the Task returned by Execute does not complete until the delegate's Task does.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0077<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task>> where T3 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task> method, FenrefenEngineContext context)
	{
		// Every input is read before the delegate starts, so values that change while the Task
		// runs are not seen by this call.
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// Awaiting rethrows the exception of a faulted Task out of Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Async function whose unmanaged TResult is taken from Task&lt;TResult&gt; and written to a
/// ValueOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0077<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>>> where T3 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// The result is written only after the Task completes; a fault or cancellation rethrows at
		// await and skips Write.
		ExecutionContextExtensions.Write<TResult>(Result, await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
	}

	public AsyncValueFunctionProxy_0077()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Async function whose unconstrained TResult is written to an ObjectOutput once the Task
/// completes.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0077<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>>> where T3 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// Same order as the value variant: evaluate all eight inputs, await the Task, then write
		// its result.
		ExecutionContextExtensions.Write<TResult>(Result, await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
	}

	/// <summary>
	/// Builds Result with this node as its owner; the field must be set here because it is
	/// readonly.
	/// </summary>
	public AsyncObjectFunctionProxy_0077()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
