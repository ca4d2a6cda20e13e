/*
 * Wraps an eight-parameter delegate as a node. Each class reads its eight arguments from its input
 * ports using the execution context and calls the delegate. The function variants then store the
 * return value in a Result output port. A port is ValueInput or ValueOutput when its type
 * parameter is constrained to unmanaged, and ObjectInput or ObjectOutput otherwise, so each class
 * fixes one mix of value and object parameters. The sync classes call the delegate directly, while
 * the async classes await the returned task before writing Result.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using FenrefenEngine;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Runs an Action only for its side effects and has no output port. The where clauses list exactly
/// the type parameters whose ports are ValueInput (T0, T1, T3, T4, T6), so changing a port's kind
/// means changing its constraint too.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_00A4<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// Each ArgN feeds parameter N of the delegate, in position order. The _00A4 layout is value,
	/// value, object, value, value, object, value, object.
	/// </summary>
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// C# evaluates arguments left to right, so Arg0 is read from the context first and Arg7
		// last. If any Evaluate throws, the action is never invoked.
		method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context), Arg6.Evaluate(context), Arg7.Evaluate(context));
	}
}
/// <summary>
/// Takes the same inputs as SyncMethodProxy_00A4, but the delegate returns TResult. Because TResult
/// is constrained to unmanaged here, the result goes to a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_00A4<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Readonly, so it is assigned once in the constructor and the same port object belongs to this
	/// node for its whole lifetime.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		TResult value = method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context), Arg6.Evaluate(context), Arg7.Evaluate(context));
		// Reached only when the delegate returns normally. If the delegate throws, nothing is
		// written to Result.
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_00A4()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Identical to SyncValueFunctionProxy_00A4 except that TResult has no unmanaged constraint and
/// leaves through an ObjectOutput. For example, a string result can only use this class, while an
/// int result meets the constraints of both function proxies.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00A4<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		TResult value = method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context), Arg6.Evaluate(context), Arg7.Evaluate(context));
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_00A4()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Async counterpart of SyncMethodProxy_00A4. The delegate returns a Task instead of void, and the
/// base type is DataModelAsyncMethodProxy.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00A4<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// All eight inputs are evaluated synchronously before the delegate starts, so the argument
		// values are fixed before the await. A faulted task rethrows its exception here when
		// awaited.
		await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context), Arg6.Evaluate(context), Arg7.Evaluate(context));
	}
}
/// <summary>
/// Awaits a Task&lt;TResult&gt; and writes the unmanaged result to a ValueOutput once the task
/// completes successfully.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00A4<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// The await unwraps Task<TResult> to TResult. If the task is faulted or canceled, the
		// exception propagates and the following Write never runs.
		TResult value = await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context), Arg6.Evaluate(context), Arg7.Evaluate(context));
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxy_00A4()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same as AsyncValueFunctionProxy_00A4, but TResult is unconstrained and is sent through an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00A4<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		TResult value = await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context), Arg6.Evaluate(context), Arg7.Evaluate(context));
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_00A4()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Uses the _00A3 layout: object, object, value, value, value, object, value, object. Compared with
/// AsyncMethodProxy_00A4, only the ports for T0 to T2 and their where clauses differ.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00A3<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// Arguments are again read left to right from Arg0 to Arg7, all before the task is created
		// and awaited.
		await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context), Arg6.Evaluate(context), Arg7.Evaluate(context));
	}
}
/// <summary>
/// Function variant of AsyncMethodProxy_00A3. It has an unmanaged TResult, which is written to a
/// ValueOutput after the awaited task completes.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00A3<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		TResult value = await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context), Arg6.Evaluate(context), Arg7.Evaluate(context));
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxy_00A3()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Like AsyncValueFunctionProxy_00A3, but TResult is unconstrained, so the result goes through an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00A3<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		TResult value = await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context), Arg6.Evaluate(context), Arg7.Evaluate(context));
		// Written only after a successful await. The value is written through the same context
		// that supplied the arguments.
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_00A3()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
