/*
 * Wraps a six-argument delegate as a graph node, in synchronous and awaitable forms, with or
 * without a returned value. Each Execute evaluates Arg0 through Arg5 in order against the given
 * context, then calls the delegate. Function variants then write the delegate's return value to
 * Result. Any parameter constrained to unmanaged is read through a ValueInput; any unconstrained
 * one is read through an ObjectInput. The classes differ only in which argument positions and
 * result use which kind, and in whether the call is awaited.
 */
using System;
using System.Numerics;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Argument kinds here are object, value, value, object, value, value. TResult has no unmanaged
/// constraint, so the awaited result leaves through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0009<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	/// <summary>
	/// ObjectInput because T0 is unconstrained. T1, T2, T4 and T5 use ValueInput because their type
	/// parameters are constrained to unmanaged.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	/// <summary>
	/// Readonly, so the output instance created in the constructor is the only one this node ever
	/// exposes.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// All six inputs are read before the delegate runs, so the delegate receives the values as
	/// they were at that moment, before any suspension at the await.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// If the returned task faults or is cancelled, the await rethrows and Result.Write below
		// is skipped, so the output keeps whatever it held before.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(val, context);
	}

	public AsyncObjectFunctionProxy_0009()
	{
		// Passing this ties the output to this node instance.
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Argument kinds here are value, object, value, object, value, value, a pattern shared by every
/// _000A class. There is no output; the node only performs the call.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_000A<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	/// <summary>
	/// Execute is synchronous, so evaluation and the call finish before it returns.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// An exception from the delegate propagates out of Execute unchanged.
		method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>
/// Same argument layout as SyncMethodProxy_000A, but TResult is constrained to unmanaged, so the
/// return value goes to a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_000A<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// The delegate's return value is written on the same context that supplied the inputs.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(val, context);
	}

	public SyncValueFunctionProxy_000A()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Differs from SyncValueFunctionProxy_000A only in dropping the unmanaged constraint on TResult,
/// which switches Result to an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_000A<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// An exception from the delegate is thrown before Result.Write, so no value is written for
	/// that run.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(val, context);
	}

	public SyncObjectFunctionProxy_000A()
	{
		// Result must be assigned here because a readonly field cannot be set after construction.
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Awaitable counterpart of SyncMethodProxy_000A. The delegate returns a plain Task, so there is no
/// output.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_000A<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	/// <summary>
	/// The Task returned by Execute completes only when the delegate's task does, and it surfaces
	/// that task's exception.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>
/// Awaitable form of SyncValueFunctionProxy_000A. The delegate returns Task&lt;TResult&gt;, and the
/// unwrapped unmanaged value goes to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_000A<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// Result is written only after the awaited task completes successfully.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(val, context);
	}

	public AsyncValueFunctionProxy_000A()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Awaitable form of SyncObjectFunctionProxy_000A, with an unconstrained TResult written through an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_000A<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		// The write uses the context passed into Execute, not one captured at construction.
		Result.Write(val, context);
	}

	public AsyncObjectFunctionProxy_000A()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Argument kinds here are object, object, value, object, value, value, shared by every _000B
/// class. Only T2, T4 and T5 carry the unmanaged constraint.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_000B<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	/// <summary>
	/// Inputs are evaluated left to right, so any side effects of evaluating Arg0 happen before
	/// those of Arg1.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>
/// _000B layout with an unmanaged TResult written through a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_000B<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(val, context);
	}

	public SyncValueFunctionProxy_000B()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// _000B layout with an unconstrained TResult written through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_000B<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(val, context);
	}

	public SyncObjectFunctionProxy_000B()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Awaitable _000B action. The delegate's Task is awaited and no output is produced.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_000B<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// The await makes the node's own Task wait for the delegate's task to complete.
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
