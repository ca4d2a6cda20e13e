using System;
using System.Threading.Tasks;
using FenrefenEngine;
using global::ProtoFlux.Core;
using global::ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Allows invoking a function with the specified number of arguments from a sync member
/// </summary>
[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_007E<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged
{
	/// <summary>
	/// Method argument 0
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// Method argument 1
	/// </summary>
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// Method argument 2
	/// </summary>
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// Method argument 3
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// Method argument 4
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Method argument 5
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Method argument 6
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Write-value of the method result
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		// Arguments are read in order 0 to 6 before the call, so any input evaluation side effects
		// happen in that order and all finish before the method runs; an unconnected input yields
		// default(T).
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(value, context);
	}

	/// <summary>
	/// Result is readonly and must be created here with this node as owner, because field
	/// initializers cannot pass this.
	/// </summary>
	public SyncObjectFunctionProxy_007E()
	{
		// ObjectOutput is used because TResult has no unmanaged constraint here, unlike the value
		// variants.
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Allows invoking an async function (Task&lt;T&gt;) with the specified number of arguments from a sync member
/// </summary>
[global::ProtoFlux.Core.NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_007E<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged
{
	/// <summary>
	/// Method argument 0
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// Method argument 1
	/// </summary>
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// Method argument 2
	/// </summary>
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// Method argument 3
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// Method argument 4
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Method argument 5
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Method argument 6
	/// </summary>
	public ObjectInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		// All seven arguments are evaluated before the method is called and before the first
		// await, so they reflect script state at the moment the node runs, not when the task
		// completes.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// Nothing is written after the await: this node has no result output, and a faulted task
		// surfaces as an exception from Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Allows invoking an async function (Task&lt;T&gt;) with the specified number of arguments from a sync member
/// </summary>
[global::ProtoFlux.Core.NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_007E<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// Method argument 0
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// Method argument 1
	/// </summary>
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// Method argument 2
	/// </summary>
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// Method argument 3
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// Method argument 4
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Method argument 5
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Method argument 6
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Write-value of the method result
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Arg0 is a ValueInput because T0 is constrained to unmanaged; the other six stay object
		// inputs for any type.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// The await may resume after other script activity, so the result is written to this
		// context only once the task completes; if the task faults, the exception propagates and
		// Result is never written.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(value, context);
	}

	/// <summary>
	/// Result is bound to this node once at construction; the unmanaged constraint on TResult is
	/// what allows a ValueOutput.
	/// </summary>
	public AsyncValueFunctionProxy_007E()
	{
		// Replacing this with an ObjectOutput would change the output kind the node exposes to
		// scripts.
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Allows invoking an async function (Task&lt;T&gt;) with the specified number of arguments from a sync member
/// </summary>
[global::ProtoFlux.Core.NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_007E<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged
{
	/// <summary>
	/// Method argument 0
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// Method argument 1
	/// </summary>
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// Method argument 2
	/// </summary>
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// Method argument 3
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// Method argument 4
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Method argument 5
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Method argument 6
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Write-value of the method result
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// The awaited result is written only after completion; if the task is canceled or faults,
		// Result keeps whatever it held before.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(value, context);
	}

	/// <summary>
	/// Result must be created in the constructor since it is readonly and needs this node as owner.
	/// </summary>
	public AsyncObjectFunctionProxy_007E()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Allows invoking a function with the specified number of arguments from a sync member
/// </summary>
[global::ProtoFlux.Core.NodeName("Method Proxy", false)]
public class SyncMethodProxy_007F<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>>
{
	/// <summary>
	/// Method argument 0
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// Method argument 1
	/// </summary>
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// Method argument 2
	/// </summary>
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// Method argument 3
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// Method argument 4
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Method argument 5
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Method argument 6
	/// </summary>
	public ObjectInput<T6> Arg6;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		// Unlike the _007E variants, every argument here is an ObjectInput, because T0 carries no
		// unmanaged constraint.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// The method's return value, if any, is not captured; this node has no Result output.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Allows invoking a function with the specified number of arguments from a sync member
/// </summary>
[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_007F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where TResult : unmanaged
{
	/// <summary>
	/// Method argument 0
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// Method argument 1
	/// </summary>
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// Method argument 2
	/// </summary>
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// Method argument 3
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// Method argument 4
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Method argument 5
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Method argument 6
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Write-value of the method result
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// Arguments are evaluated in order 0 to 6; unconnected inputs pass default(T), which is null
	/// for reference types, so the called method must accept that.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// Writing happens after the call returns, so an exception thrown by the method leaves
		// Result unwritten.
		Result.Write(value, context);
	}

	/// <summary>
	/// ValueOutput is allowed here only because TResult is constrained to unmanaged.
	/// </summary>
	public SyncValueFunctionProxy_007F()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Allows invoking a function with the specified number of arguments from a sync member
/// </summary>
[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_007F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
{
	/// <summary>
	/// Method argument 0
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// Method argument 1
	/// </summary>
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// Method argument 2
	/// </summary>
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// Method argument 3
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// Method argument 4
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Method argument 5
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Method argument 6
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Write-value of the method result
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// All arguments arrive through object inputs; missing connections become default(T) rather
	/// than an error.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(value, context);
	}

	/// <summary>
	/// Result is readonly, so this constructor is the only place it can be set.
	/// </summary>
	public SyncObjectFunctionProxy_007F()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Allows invoking an async function (Task&lt;T&gt;) with the specified number of arguments from a sync member
/// </summary>
[global::ProtoFlux.Core.NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_007F<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>>
{
	/// <summary>
	/// Method argument 0
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// Method argument 1
	/// </summary>
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// Method argument 2
	/// </summary>
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// Method argument 3
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// Method argument 4
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Method argument 5
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Method argument 6
	/// </summary>
	public ObjectInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		// Arguments are captured before the call so the task works on a snapshot rather than on
		// live inputs.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// Awaiting makes Execute complete only when the method's task does; exceptions from the
		// task propagate from here.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Allows invoking an async function (Task&lt;T&gt;) with the specified number of arguments from a sync member
/// </summary>
[global::ProtoFlux.Core.NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_007F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where TResult : unmanaged
{
	/// <summary>
	/// Method argument 0
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// Method argument 1
	/// </summary>
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// Method argument 2
	/// </summary>
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// Method argument 3
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// Method argument 4
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Method argument 5
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Method argument 6
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Write-value of the method result
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		// All seven inputs are read before the call and before any await, in index order.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// The write happens only after the await succeeds, on the same context passed into
		// Execute.
		Result.Write(value, context);
	}

	/// <summary>
	/// The unmanaged constraint on TResult is what lets Result be a ValueOutput.
	/// </summary>
	public AsyncValueFunctionProxy_007F()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Allows invoking an async function (Task&lt;T&gt;) with the specified number of arguments from a sync member
/// </summary>
[global::ProtoFlux.Core.NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_007F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
{
	/// <summary>
	/// Method argument 0
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// Method argument 1
	/// </summary>
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// Method argument 2
	/// </summary>
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// Method argument 3
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// Method argument 4
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Method argument 5
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Method argument 6
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Write-value of the method result
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Arguments are evaluated once, before the call, in index order; default(T) stands in for
		// any unconnected input.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// If the task faults or is canceled, the exception propagates and this write is skipped.
		Result.Write(value, context);
	}

	/// <summary>
	/// Result must be constructed here with this node as owner because it is readonly.
	/// </summary>
	public AsyncObjectFunctionProxy_007F()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
