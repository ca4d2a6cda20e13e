/*
 * Wraps a delegate with five parameters as a graph node: each class reads five typed inputs from
 * the execution context, calls the delegate it is given, and writes any return value to one
 * output. The suffix fixes which parameters are unmanaged and so wired as ValueInput: 001A uses
 * positions 0 and 2, 001B only position 2, and 001C positions 0 and 1. The rest use ObjectInput.
 * Results use ValueOutput when TResult is constrained unmanaged and ObjectOutput otherwise. Async
 * variants await the delegate's Task and write the result only after it completes.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous function node for the 001A layout, where T0 and T2 are value ports. It needs an
/// unmanaged TResult because the result goes to a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_001A<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>>
	where T0 : unmanaged
	where T2 : unmanaged
	where TResult : unmanaged
{
	/// <summary>
	/// A ValueInput, because T0 is constrained unmanaged; T1, T3 and T4 carry no constraint and so
	/// use ObjectInput.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Readonly, so it can only be assigned in the constructor; it is created there with this node
	/// as its owner.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0,T1,T2,T3,T4,TResult> method, FenrefenEngineContext context)
	{
		// Inputs are read in order from Arg0 to Arg4, and all five are read before the delegate
		// runs. The second argument is default(T), which is zero for numeric structs and null for
		// reference types.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		// The delegate runs first and its return value is then written; if the delegate throws,
		// Result.Write is never reached.
		Result.Write(method(arg0, arg1, arg2, arg3, arg4), context);
	}

	public SyncValueFunctionProxy_001A()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same input layout as the value variant, but TResult is unconstrained, so the result goes to an
/// ObjectOutput and may be a class or a non-unmanaged struct.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_001A<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>>
	where T0 : unmanaged
	where T2 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Holds whatever the delegate returns, including null for reference types.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0,T1,T2,T3,T4,TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		Result.Write(method(arg0, arg1, arg2, arg3, arg4), context);
	}

	public SyncObjectFunctionProxy_001A()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Async counterpart with no result: the delegate returns a plain Task. The node has no output
/// port, so the only effect is the delegate's own work.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_001A<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>>
	where T0 : unmanaged
	where T2 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	protected override async Task Execute(Func<T0,T1,T2,T3,T4,Task> method, FenrefenEngineContext context)
	{
		// All five arguments are captured before the delegate is started, so values read here are
		// fixed for the whole awaited call.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		// Awaiting means a faulted or cancelled Task rethrows out of Execute instead of being
		// ignored.
		await method(arg0, arg1, arg2, arg3, arg4);
	}
}
/// <summary>
/// Async function with an unmanaged result, delivered through a ValueOutput after the returned
/// Task&lt;TResult&gt; completes.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_001A<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>>
	where T0 : unmanaged
	where T2 : unmanaged
	where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0,T1,T2,T3,T4,Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		// The result is only known after the await, so nothing is written to Result while the call
		// is still pending.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4);
		// Runs after the continuation resumes; if the Task faulted, the exception from the await
		// skips this write.
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxy_001A()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Async function whose TResult is unconstrained, so the awaited value is written to an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_001A<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>>
	where T0 : unmanaged
	where T2 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0,T1,T2,T3,T4,Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		// Awaited before writing, as in the value variant; a null result from a reference-type
		// TResult is written as is.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_001A()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// 001B layout for an Action: only T2 is constrained unmanaged and read through a ValueInput. T0,
/// T1, T3 and T4 use ObjectInput. Nothing is returned or written.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_001B<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>>
	where T2 : unmanaged
{
	/// <summary>
	/// Unlike 001A, T0 has no unmanaged constraint here, so it is an ObjectInput.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	protected override void Execute(Action<T0,T1,T2,T3,T4> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		// The Action's return is void, so the node's effect is only what the delegate itself does.
		method(arg0, arg1, arg2, arg3, arg4);
	}
}
/// <summary>
/// Synchronous 001B function whose unmanaged TResult is written to a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_001B<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>>
	where T2 : unmanaged
	where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0,T1,T2,T3,T4,TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		// Evaluation order and write-after-call behave as in the other synchronous function nodes.
		Result.Write(method(arg0, arg1, arg2, arg3, arg4), context);
	}

	public SyncValueFunctionProxy_001B()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Synchronous 001B function with an unconstrained TResult, written to an ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_001B<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>>
	where T2 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0,T1,T2,T3,T4,TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		Result.Write(method(arg0, arg1, arg2, arg3, arg4), context);
	}

	public SyncObjectFunctionProxy_001B()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Async 001B method: awaits the Task returned by the delegate and writes nothing.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_001B<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>>
	where T2 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	protected override async Task Execute(Func<T0,T1,T2,T3,T4,Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		await method(arg0, arg1, arg2, arg3, arg4);
	}
}
/// <summary>
/// Async 001B function with an unmanaged TResult; the awaited value goes to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_001B<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>>
	where T2 : unmanaged
	where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0,T1,T2,T3,T4,Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		// The delegate is invoked and awaited; Result.Write on the next line runs only on
		// successful completion.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxy_001B()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Async 001B function with an unconstrained TResult, written to an ObjectOutput after the await.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_001B<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>>
	where T2 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0,T1,T2,T3,T4,Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult value = await method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_001B()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// 001C layout for an Action: T0 and T1 are constrained unmanaged and read as ValueInput. T2, T3
/// and T4 use ObjectInput. The position of the value ports is what separates it from the 001A and
/// 001B nodes.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_001C<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>>
	where T0 : unmanaged
	where T1 : unmanaged
{
	/// <summary>
	/// T0 and T1 are both value ports here, unlike 001A, where the value ports are T0 and T2.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	/// <summary>
	/// T2 is unconstrained in this layout, so it moves from ValueInput (as in 001A and 001B) to
	/// ObjectInput.
	/// </summary>
	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	protected override void Execute(Action<T0,T1,T2,T3,T4> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		method(arg0, arg1, arg2, arg3, arg4);
	}
}
/// <summary>
/// Synchronous 001C function: TResult is constrained unmanaged as well, so all three constrained
/// types are value ports and the result uses a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_001C<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>>
	where T0 : unmanaged
	where T1 : unmanaged
	where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0,T1,T2,T3,T4,TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		// The five values are passed positionally, so Arg0 must match the delegate's first
		// parameter and so on; reordering the fields or reads would not change this call.
		Result.Write(method(arg0, arg1, arg2, arg3, arg4), context);
	}

	/// <summary>
	/// Creates the readonly Result port bound to this node; other ports are not set here.
	/// </summary>
	public SyncValueFunctionProxy_001C()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
