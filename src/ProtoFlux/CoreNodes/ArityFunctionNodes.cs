/*
 * Exposes delegates that take seven arguments as graph nodes. Each class evaluates its seven
 * inputs against the execution context, calls the delegate it is given, and, if the delegate is a
 * function, writes the returned value to its Result output. The classes vary along three lines:
 * synchronous Action or Func versus Task-returning delegates, with or without a result, and which
 * argument slots hold plain values. Type parameters constrained to unmanaged are read through
 * ValueInput and the others through ObjectInput. The 004C group reads T0, T1, T4 and T5 as values,
 * while the 004D group reads T0 as an object and keeps T1, T4 and T5 as values.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous function whose TResult has no unmanaged constraint, so its value is exposed through
/// an ObjectOutput rather than a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_004C<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	/// <summary>
	/// The input kind follows the generic constraint: T0 is unmanaged, so it uses ValueInput.
	/// Changing a where clause means switching the matching field between ValueInput and
	/// ObjectInput.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	/// <summary>
	/// T2, T3 and T6 are unconstrained and may be reference types, hence ObjectInput.
	/// </summary>
	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_004C()
	{
		// The output is created once, with this node as its owner, and the readonly field keeps
		// that same instance for every Execute call on the node.
		Result = new ObjectOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		// All seven inputs are evaluated in slot order before the delegate runs. Upstream
		// evaluation therefore finishes first, and the delegate receives one complete set of
		// arguments.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// If the delegate throws, the exception leaves Execute before Write runs, so Result is not
		// written on that call.
		TResult tResult = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(tResult, context);
	}
}

/// <summary>
/// Asynchronous variant with no result: the delegate returns a plain Task, and nothing is written
/// back.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_004C<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Awaiting ties completion of Execute's own Task to the delegate's Task. A fault in that
		// Task therefore surfaces through Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}

/// <summary>
/// Asynchronous function whose TResult is unmanaged, so the awaited value goes to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_004C<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_004C()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Arguments are read before the first await, so they reflect the context when the call
		// starts, not when the delegate's Task finishes.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult tResult = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// This write runs only after the awaited Task completes without fault. For example, a
		// delegate whose Task finishes with 42 writes 42 here.
		Result.Write(tResult, context);
	}
}

/// <summary>
/// Same as the value variant except that TResult is unconstrained and is written through an
/// ObjectOutput. Both classes share the node name.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_004C<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_004C()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult tResult = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(tResult, context);
	}
}

/// <summary>
/// Start of the 004D group: T0 has no unmanaged constraint and is read through ObjectInput, leaving
/// T1, T4 and T5 as the only value slots. The delegate is an Action, so there is no output.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_004D<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// An Action returns nothing, so only the effects of the call matter to the graph.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}

/// <summary>
/// Synchronous 004D function with an unmanaged TResult, exposed through a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_004D<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// ObjectInput, because the 004D constraints leave T0 unbounded.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_004D()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult tResult = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// Reached only when the delegate returns normally. The unmanaged TResult lets the value
		// travel through the value output path.
		Result.Write(tResult, context);
	}
}

/// <summary>
/// 004D counterpart of SyncObjectFunctionProxy_004C. Only the input kind of Arg0 differs.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_004D<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_004D()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// The delegate's return value is passed straight to Result without conversion. A null
		// reference result is written as is.
		TResult tResult = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(tResult, context);
	}
}

/// <summary>
/// 004D asynchronous method: it awaits in the same way as AsyncMethodProxy_004C, but reads Arg0 as
/// an object.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_004D<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Execute completes only when the delegate's Task completes. No result is captured.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}

/// <summary>
/// 004D asynchronous function with an unmanaged TResult, written through a ValueOutput after the
/// await.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_004D<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_004D()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Arguments were fixed before this await. Input changes made while the Task runs do not
		// affect this call.
		TResult tResult = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(tResult, context);
	}
}

/// <summary>
/// 004D asynchronous function with an unconstrained TResult, written through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_004D<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_004D()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult tResult = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// The write happens after the await, so Result changes only once the delegate's Task has
		// finished. A faulted Task skips the write.
		Result.Write(tResult, context);
	}
}
