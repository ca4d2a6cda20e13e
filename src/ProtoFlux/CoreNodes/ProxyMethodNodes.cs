/*
 * Exposes delegates that take six parameters as graph nodes, in synchronous and async forms, with
 * and without a result. Each node class holds six input fields, one per delegate parameter. A slot
 * uses a ValueInput where its type parameter is constrained to unmanaged and an ObjectInput
 * otherwise. On Execute the inputs are evaluated in order, Arg0 through Arg5, against the same
 * context. The delegate is then invoked with those values, and any return value (awaited, for the
 * async kinds) is written to the Result output. The classes differ only in which slots carry the
 * unmanaged constraint and in the kind of output.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Slots 1, 2 and 4 are unmanaged and are read through ValueInput, while slots 0, 3 and 5 go
/// through ObjectInput. TResult has no constraint, so the result leaves through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0029<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Because the field is readonly, it can only be assigned in the constructor. It is bound to
	/// this node there and is written once for each call that completes.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// All six arguments are read before the delegate runs and before the first await. They
	/// therefore reflect the context when execution starts, not the context after the task
	/// completes.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// If the delegate throws or its task faults, the exception leaves Execute before Write is
		// reached, so nothing is written for that call.
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5), context);
	}

	/// <summary>
	/// The output takes its owning node as an argument, so it is created here rather than in a
	/// field initializer, where this cannot be referenced.
	/// </summary>
	public AsyncObjectFunctionProxy_0029()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// This is a synchronous action with no output. Slots 0, 2 and 4 are value inputs and slots 1, 3
/// and 5 are object inputs, matching the unmanaged constraints on T0, T2 and T4.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_002A<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// The delegate is an Action, so nothing is returned or written. The node's only effect is
		// whatever the method itself does.
		method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>
/// The input layout is the same as SyncMethodProxy_002A, but the delegate returns a Task that
/// Execute awaits. This node's own task therefore completes only when the method's task does.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_002A<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// Because the task is awaited rather than passed back, an exception from the method
		// surfaces through this Execute call.
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>
/// The slot layout matches SyncMethodProxy_002A. TResult is constrained to unmanaged here, and the
/// result is written through a ValueOutput instead of an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_002A<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// The await sits inside the argument list, so the write happens only after the method's
		// task completes. A caller that awaits Execute finds Result already written.
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5), context);
	}

	public AsyncValueFunctionProxy_002A()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// This matches AsyncValueFunctionProxy_002A except that TResult is unconstrained. The result may
/// therefore be a reference type, and it is written through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_002A<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5), context);
	}

	public AsyncObjectFunctionProxy_002A()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// This is the synchronous counterpart of AsyncValueFunctionProxy_002A. It has the same inputs and
/// an unmanaged TResult, but the delegate returns the value directly instead of a task.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_002A<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// Holding the value in a local separates the call from the write. If the method throws,
		// Result.Write is skipped.
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_002A()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// This is a synchronous function with an unconstrained result. For example, a delegate returning
/// string needs this class, because string cannot satisfy the unmanaged constraint on
/// SyncValueFunctionProxy_002A.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_002A<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_002A()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Only T2 and T4 are unmanaged here, so slots 0, 1, 3 and 5 are read through ObjectInput and slots
/// 2 and 4 through ValueInput. The remaining classes in this file share this layout.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_002B<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T2 : unmanaged where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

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
/// This awaits an action using the layout of SyncMethodProxy_002B. No value is produced, so there
/// is no output field.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_002B<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T2 : unmanaged where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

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
/// This async function uses the layout of SyncMethodProxy_002B and writes an unmanaged result
/// through a ValueOutput once the task finishes.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_002B<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T2 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5), context);
	}

	public AsyncValueFunctionProxy_002B()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// This is the synchronous version of AsyncValueFunctionProxy_002B: the same inputs and unmanaged
/// result, but the delegate's return value is used directly.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_002B<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T2 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_002B()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// This synchronous function uses the layout of SyncMethodProxy_002B and writes an unconstrained
/// result through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_002B<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T2 : unmanaged where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(value, context);
	}

	/// <summary>
	/// Like the other constructors, this binds the readonly output to this node. Without it, Result
	/// would stay null and Execute would throw when it reached Write.
	/// </summary>
	public SyncObjectFunctionProxy_002B()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
