/*
 * Lets a ProtoFlux node graph call a six-argument delegate. In each node's Execute, all six
 * argument inputs are read from the execution context in order Arg0 to Arg5, with default(T)
 * passed as each Evaluate fallback. The delegate is then called, and function variants write its
 * return value into Result. A parameter constrained to unmanaged is read through a ValueInput and
 * an unconstrained one through an ObjectInput; the result output follows the same rule. Sync nodes
 * derive from DataModelMethodProxy and call the delegate directly, while async nodes derive from
 * DataModelAsyncMethodProxy and await its task before writing anything.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Awaits a delegate returning Task&lt;TResult&gt;. TResult is constrained to unmanaged, so the
/// result goes out through a ValueOutput. T0, T1, T2 and T5 are read as value inputs, and T3 and T4
/// as object inputs.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0018<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// T0 carries the unmanaged constraint, which is why this argument is a ValueInput and not an
	/// ObjectInput.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	/// <summary>
	/// T3 and T4 have no unmanaged constraint, so these two arguments are read through ObjectInput.
	/// </summary>
	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	/// <summary>
	/// Readonly and assigned only in the constructor, so every instance has exactly one output for
	/// the awaited value.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// All six inputs are evaluated before the delegate runs, so the delegate sees values captured
	/// at call time. If the delegate throws or its task faults, the exception leaves through the
	/// await and Result is not written in that run.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// Write comes only after this await, so Result is set only once the task has completed
		// with a value.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		ExecutionContextExtensions.Write(Result, val, context);
	}

	public AsyncValueFunctionProxy_0018()
	{
		// The output is created with this node as its owner. Because the field is readonly, this
		// is the only place it can be set.
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same input layout and flow as the value variant above, but TResult has no unmanaged constraint.
/// The awaited value is therefore written to an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0018<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	/// <summary>
	/// Readonly ObjectOutput, set once in the constructor below.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// If the task completes with a null reference result, that null is what gets written to
		// Result.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		ExecutionContextExtensions.Write(Result, val, context);
	}

	public AsyncObjectFunctionProxy_0018()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Calls an Action synchronously and has no output. T0 is unconstrained, so Arg0 is an object
/// input; T1, T2 and T5 are values, and T3 and T4 are objects.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0019<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	/// <summary>
	/// Evaluates the inputs in order and invokes the action. Nothing is written back to the
	/// context, so the call is useful only for its side effects.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		method(arg0, arg1, arg2, arg3, arg4, arg5);
	}

	/// <summary>
	/// There are no outputs to create, so the constructor has no work.
	/// </summary>
	public SyncMethodProxy_0019()
	{
	}
}
/// <summary>
/// Synchronous function with an unmanaged TResult, published through a ValueOutput. It has the same
/// input layout as SyncMethodProxy_0019: Arg0 is an object input.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0019<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// Runs the delegate on the calling path and writes its return value before Execute returns.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
		ExecutionContextExtensions.Write(Result, val, context);
	}

	public SyncValueFunctionProxy_0019()
	{
		// Readonly output, bound to this node at construction.
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Synchronous function whose TResult is unconstrained, so the return value goes to an
/// ObjectOutput. Inputs match the other _0019 nodes.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0019<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// If the delegate throws, the following Write never runs.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
		ExecutionContextExtensions.Write(Result, val, context);
	}

	public SyncObjectFunctionProxy_0019()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Awaits a delegate that returns a plain Task, so it signals only completion and produces no
/// output value. Its inputs follow the _0019 layout, with Arg0 as an object input.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0019<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// Awaiting here ties completion of this node's Task to the delegate's task, so a fault in
		// that task surfaces through Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}

	/// <summary>
	/// With no Result field, there is nothing to construct.
	/// </summary>
	public AsyncMethodProxy_0019()
	{
	}
}
/// <summary>
/// Async function with an unmanaged TResult written to a ValueOutput. Arg0 is an object input
/// because T0 is unconstrained.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0019<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// The value reaches Result only after the delegate's task has completed.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		ExecutionContextExtensions.Write(Result, val, context);
	}

	public AsyncValueFunctionProxy_0019()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Async function with an unconstrained TResult written to an ObjectOutput, using the _0019 input
/// layout.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0019<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// The await must finish before the write, so a faulted task leaves Result unwritten for
		// this run.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		ExecutionContextExtensions.Write(Result, val, context);
	}

	public AsyncObjectFunctionProxy_0019()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Synchronous action with no output. Here T1 is the unconstrained one, so Arg1 is an object input;
/// T0, T2 and T5 are values, and T3 and T4 are objects.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_001A<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	/// <summary>
	/// An ObjectInput because T1 lacks the unmanaged constraint that the ValueInput arguments have.
	/// </summary>
	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	/// <summary>
	/// Evaluates all six inputs in order, then invokes the action; no value is written back.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		method(arg0, arg1, arg2, arg3, arg4, arg5);
	}

	public SyncMethodProxy_001A()
	{
	}
}
/// <summary>
/// Synchronous function with an unmanaged TResult and a ValueOutput. It uses the same input layout
/// as SyncMethodProxy_001A.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_001A<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// The return value is written immediately after the call within the same Execute.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
		ExecutionContextExtensions.Write(Result, val, context);
	}

	public SyncValueFunctionProxy_001A()
	{
		// Result is created with this node as owner and cannot be replaced later because it is
		// readonly.
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Synchronous function with an unconstrained TResult, so its ObjectOutput can carry reference
/// results, including null.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_001A<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// An exception from the delegate skips the Write, so Result is set only on a normal
		// return.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
		ExecutionContextExtensions.Write(Result, val, context);
	}

	public SyncObjectFunctionProxy_001A()
	{
		// Binds the object output to this node once, at construction.
		Result = new ObjectOutput<TResult>(this);
	}
}
