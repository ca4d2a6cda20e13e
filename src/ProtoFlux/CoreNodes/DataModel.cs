/*
 * Wraps delegates with seven parameters as graph nodes so they can be invoked from a node graph.
 * Each class declares seven input fields, one per delegate parameter. A field is a ValueInput
 * where its type parameter is constrained to unmanaged, and an ObjectInput otherwise. Execute
 * evaluates the inputs against the given context, calls the delegate with them, and for function
 * variants writes the return value to a Result output created in the constructor. Synchronous
 * classes derive from DataModelMethodProxy; asynchronous ones derive from
 * DataModelAsyncMethodProxy and await the returned task before writing.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Nodes.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Function proxy whose first two parameters are unmanaged and so are read through ValueInput,
/// while the other five use ObjectInput. TResult is also unmanaged, so the result leaves through a
/// ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_007C<T0,T1,T2,T3,T4,T5,T6,TResult> : DataModelAsyncMethodProxy<Func<T0,T1,T2,T3,T4,T5,T6,Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// Field order matches the delegate's parameter order: Execute passes Arg0 as the first
	/// argument through Arg6 as the seventh, so reordering fields changes which value reaches which
	/// parameter.
	/// </summary>
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_007C()
	{
		// The output is created with this node as its owner, and because it is readonly the
		// constructor is the only place it can be assigned.
		Result = new ValueOutput<TResult>(this);
	}

	/// <summary>
	/// All seven inputs are read, from Arg0 to Arg6, before the delegate is invoked, so the method
	/// receives the values as they stood before the call began.
	/// </summary>
	protected override async Task Execute(Func<T0,T1,T2,T3,T4,T5,T6,Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// If the returned task faults or is cancelled, the await rethrows and Result.Write below
		// is skipped, leaving the output unwritten for this run.
		TResult result = await method(
			arg0, arg1, arg2, arg3, arg4, arg5, arg6
		);
		// The result is written through the same context that was used to evaluate the inputs.
		Result.Write(result, context);
	}
}

/// <summary>
/// Same shape as the value variant above, except that TResult has no unmanaged constraint, so the
/// result goes out through an ObjectOutput and may be a reference type.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_007C<T0,T1,T2,T3,T4,T5,T6,TResult> : DataModelAsyncMethodProxy<Func<T0,T1,T2,T3,T4,T5,T6,Task<TResult>>> where T0 : unmanaged where T1 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_007C()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0,T1,T2,T3,T4,T5,T6,Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult result = await method(
			arg0, arg1, arg2, arg3, arg4, arg5, arg6
		);
		Result.Write(result, context);
	}
}

/// <summary>
/// Action proxy with no result: T1 is the only unmanaged parameter, so Arg1 is the only ValueInput.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_007D<T0,T1,T2,T3,T4,T5,T6> : DataModelMethodProxy<Action<T0,T1,T2,T3,T4,T5,T6>> where T1 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;

	protected override void Execute(Action<T0,T1,T2,T3,T4,T5,T6> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// The delegate returns void, so nothing is written to an output; any exception it throws
		// propagates out of Execute.
		method(
			arg0, arg1, arg2, arg3, arg4, arg5, arg6
		);
	}
}

/// <summary>
/// Synchronous counterpart of the async value function with unmanaged T1 and TResult: the delegate
/// returns TResult directly, and the result is written in the same call without awaiting.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_007D<T0,T1,T2,T3,T4,T5,T6,TResult> : DataModelMethodProxy<Func<T0,T1,T2,T3,T4,T5,T6,TResult>> where T1 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_007D()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override void Execute(Func<T0,T1,T2,T3,T4,T5,T6,TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// A delegate that blocks here keeps Execute from returning until it finishes, because
		// nothing in this path is awaited.
		TResult result = method(
			arg0, arg1, arg2, arg3, arg4, arg5, arg6
		);
		Result.Write(result, context);
	}
}

/// <summary>
/// Like the function proxy above, but TResult is unconstrained, so the result leaves through an
/// ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_007D<T0,T1,T2,T3,T4,T5,T6,TResult> : DataModelMethodProxy<Func<T0,T1,T2,T3,T4,T5,T6,TResult>> where T1 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_007D()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override void Execute(Func<T0,T1,T2,T3,T4,T5,T6,TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult result = method(
			arg0, arg1, arg2, arg3, arg4, arg5, arg6
		);
		Result.Write(result, context);
	}
}

/// <summary>
/// Awaits a plain Task that carries no result, so this class declares no Result output.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_007D<T0,T1,T2,T3,T4,T5,T6> : DataModelAsyncMethodProxy<Func<T0,T1,T2,T3,T4,T5,T6,Task>> where T1 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;

	protected override async Task Execute(Func<T0,T1,T2,T3,T4,T5,T6,Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Execute completes only when the delegate's task completes, and a fault in that task
		// surfaces here.
		await method(
			arg0, arg1, arg2, arg3, arg4, arg5, arg6
		);
	}
}

/// <summary>
/// Async form with unmanaged T1 and TResult; it mirrors the synchronous value function proxy but
/// awaits the task before writing Result.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_007D<T0,T1,T2,T3,T4,T5,T6,TResult> : DataModelAsyncMethodProxy<Func<T0,T1,T2,T3,T4,T5,T6,Task<TResult>>> where T1 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_007D()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0,T1,T2,T3,T4,T5,T6,Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult result = await method(
			arg0, arg1, arg2, arg3, arg4, arg5, arg6
		);
		Result.Write(result, context);
	}
}

/// <summary>
/// Async form that returns any TResult through an ObjectOutput; T1 is its only unmanaged parameter.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_007D<T0,T1,T2,T3,T4,T5,T6,TResult> : DataModelAsyncMethodProxy<Func<T0,T1,T2,T3,T4,T5,T6,Task<TResult>>> where T1 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_007D()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0,T1,T2,T3,T4,T5,T6,Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult result = await method(
			arg0, arg1, arg2, arg3, arg4, arg5, arg6
		);
		// Reached only if the awaited task completes successfully.
		Result.Write(result, context);
	}
}

/// <summary>
/// Here T0 rather than T1 is the unmanaged parameter, so Arg0 is the ValueInput and Arg1 is an
/// ObjectInput.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_007E<T0,T1,T2,T3,T4,T5,T6> : DataModelMethodProxy<Action<T0,T1,T2,T3,T4,T5,T6>> where T0 : unmanaged
{
	/// <summary>
	/// This ValueInput pairs with the unmanaged constraint on T0; the other six parameters carry no
	/// constraint and use ObjectInput.
	/// </summary>
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;

	protected override void Execute(Action<T0,T1,T2,T3,T4,T5,T6> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		method(
			arg0, arg1, arg2, arg3, arg4, arg5, arg6
		);
	}
}

/// <summary>
/// Function proxy with unmanaged T0 and TResult, so both the first argument and the result use
/// value ports.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_007E<T0,T1,T2,T3,T4,T5,T6,TResult> : DataModelMethodProxy<Func<T0,T1,T2,T3,T4,T5,T6,TResult>> where T0 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_007E()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override void Execute(Func<T0,T1,T2,T3,T4,T5,T6,TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult result = method(
			arg0, arg1, arg2, arg3, arg4, arg5, arg6
		);
		// Runs only after the delegate returns normally; an exception from the delegate skips this
		// write.
		Result.Write(result, context);
	}
}
