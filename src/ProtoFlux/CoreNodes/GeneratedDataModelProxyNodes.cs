/*
 * Generic graph nodes that call a bound eight-argument delegate from the data model, each
 * inheriting from either the sync or the async method proxy base, which supplies the delegate to
 * Execute. Execute reads every input from the given context in order Arg0 through Arg7, calls the
 * delegate once, and, for function variants, writes its return value to Result. Arguments whose
 * type parameter is unmanaged are read through ValueInput, the rest through ObjectInput. The
 * suffix 001C marks the layout where Arg0 is a value input, and 001D the layout where Arg0 is an
 * object input.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using Elements.Quantity;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Awaits a Task-returning delegate and has no output; its eight type parameters follow the 001C
/// layout, so Arg0, Arg1 and Arg5 through Arg7 must be unmanaged.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_001C<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// Value inputs line up with the unmanaged-constrained type parameters; changing a constraint
	/// without switching the input kind between ValueInput and ObjectInput would break the Evaluate
	/// calls below.
	/// </summary>
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// Value inputs pass default(T) as a second argument to Evaluate, while the object inputs
		// for Arg2 to Arg4 pass none.
		var arg0 = Arg0.Evaluate(context, default(T0));
		var arg1 = Arg1.Evaluate(context, default(T1));
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context, default(T5));
		var arg6 = Arg6.Evaluate(context, default(T6));
		var arg7 = Arg7.Evaluate(context, default(T7));
		// Awaiting keeps this node's task pending until the delegate's task completes, and a fault
		// in that task is rethrown here.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Differs from the object variant below only in that TResult must be unmanaged, so the result goes
/// to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_001C<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	/// <summary>
	/// Readonly and set only in the constructor, so the output bound to this node cannot be
	/// replaced later.
	/// </summary>
	public readonly ValueOutput<TResult> Result;
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context, default(T0));
		var arg1 = Arg1.Evaluate(context, default(T1));
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context, default(T5));
		var arg6 = Arg6.Evaluate(context, default(T6));
		var arg7 = Arg7.Evaluate(context, default(T7));
		// All eight inputs have already been read before the delegate runs, so input values are
		// taken at call time, not after the await.
		var value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Reached only after the task completes successfully; if the delegate throws or its task
		// faults, Result is left unwritten.
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxy_001C()
	{
		// Passing this binds the new output to the node that owns it.
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Unconstrained TResult, so reference or other managed results are written through an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_001C<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	/// <summary>
	/// Assigned once, in the constructor below.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context, default(T0));
		var arg1 = Arg1.Evaluate(context, default(T1));
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context, default(T5));
		var arg6 = Arg6.Evaluate(context, default(T6));
		var arg7 = Arg7.Evaluate(context, default(T7));
		var value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_001C()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Synchronous counterpart using the 001D layout: Arg0 becomes an object input with no constraint
/// on T0, while Arg1 and Arg5 to Arg7 stay unmanaged.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_001D<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// With T0 unconstrained, Arg0 is read as an object input and evaluated without a default
	/// argument.
	/// </summary>
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	/// <summary>
	/// Runs to completion on the caller's thread with no await, since the base passes an Action and
	/// expects no task.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context, default(T1));
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context, default(T5));
		var arg6 = Arg6.Evaluate(context, default(T6));
		var arg7 = Arg7.Evaluate(context, default(T7));
		// The return of the Action is void, so nothing is written back to any output.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Synchronous function proxy whose unmanaged result is written to a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_001D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	public readonly ValueOutput<TResult> Result;
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context, default(T1));
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context, default(T5));
		var arg6 = Arg6.Evaluate(context, default(T6));
		var arg7 = Arg7.Evaluate(context, default(T7));
		// Evaluation order Arg0 to Arg7 is fixed and runs before the call, so any input depending
		// on an earlier side effect sees it in that order.
		var value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// An exception from the delegate skips this write, leaving Result with whatever it held
		// before.
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_001D()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Synchronous function proxy for any TResult, writing the result to an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_001D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	public readonly ObjectOutput<TResult> Result;
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context, default(T1));
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context, default(T5));
		var arg6 = Arg6.Evaluate(context, default(T6));
		var arg7 = Arg7.Evaluate(context, default(T7));
		var value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_001D()
	{
		// Same ownership rule as the other outputs: created once with this node as owner.
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Async method proxy with the 001D layout; identical to the 001C version apart from Arg0 being an
/// object input.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_001D<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T1 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context, default(T1));
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context, default(T5));
		var arg6 = Arg6.Evaluate(context, default(T6));
		var arg7 = Arg7.Evaluate(context, default(T7));
		// No result is captured, so completion of the task is the only effect this node exposes.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Async function proxy with the 001D layout and an unmanaged TResult written to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_001D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	public readonly ValueOutput<TResult> Result;
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context, default(T1));
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context, default(T5));
		var arg6 = Arg6.Evaluate(context, default(T6));
		var arg7 = Arg7.Evaluate(context, default(T7));
		// The awaited Task<TResult> yields the value only on success; cancellation or failure
		// propagates out of Execute.
		var value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxy_001D()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Async function proxy with the 001D layout and an unconstrained TResult, so the result goes to an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_001D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	public readonly ObjectOutput<TResult> Result;
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context, default(T1));
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context, default(T5));
		var arg6 = Arg6.Evaluate(context, default(T6));
		var arg7 = Arg7.Evaluate(context, default(T7));
		var value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The write happens after the await, so it uses the same context that was passed into
		// Execute when the node started.
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_001D()
	{
		// Readonly output created here, matching the pattern used by every function proxy in this
		// file.
		Result = new ObjectOutput<TResult>(this);
	}
}
