/*
 * Wraps a six-parameter delegate as graph nodes in sync and async forms, each with no result, a
 * value result or an object result. Here T0 and T4 are both constrained to unmanaged and read
 * through ValueInput, while T1, T2, T3 and T5 use ObjectInput. Each Execute evaluates the six
 * inputs in order against its context and invokes the delegate once. The function variants then
 * write the returned or awaited value to Result using that same context. The value-result variants
 * also constrain TResult to unmanaged so they can expose a ValueOutput.
 */
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

#pragma warning disable CS1591

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>This node invokes a member.</summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_VOOOVO<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T4 : unmanaged
{
	/// <summary>
	/// This is a ValueInput because T0 carries the unmanaged constraint; Arg4 is the only other
	/// value-typed slot.
	/// </summary>
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// There is no output, so the delegate's own effects are the node's whole result. The inputs
	/// are evaluated again on every execution rather than kept between runs.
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
/// <summary>This node invokes a member but outputs a value rather than async task.</summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_VOOOVO<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	/// <summary>
	/// Created in the constructor with this node as owner; being readonly, it cannot be replaced
	/// after construction.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// The write happens after the call returns, so an exception from the delegate skips it.
		TResult p7 = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(p7, context);
	}

	public SyncValueFunctionProxy_VOOOVO()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>This node invokes a member but outputs a value rather than async task.</summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_VOOOVO<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	/// <summary>
	/// This is an object output because TResult is unconstrained here and may be a reference type,
	/// including null.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult p7 = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(p7, context);
	}

	public SyncObjectFunctionProxy_VOOOVO()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>This node invokes a member asynchronously.</summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_VOOOVO<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// The returned Task is awaited, so Execute does not finish until the wrapped call does, and a
	/// fault in that task propagates out of Execute.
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
/// <summary>This node invokes a member asynchronously, but outputs a value rather than an async task.</summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_VOOOVO<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Every input is evaluated before the delegate starts, and none is read again after the
		// await.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult p7 = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		// Runs after the await resumes, so the write uses the awaited result and the same context
		// that was passed in at the start.
		Result.Write(p7, context);
	}

	public AsyncValueFunctionProxy_VOOOVO()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>This node invokes a member asynchronously, but outputs a value rather than an async task.</summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_VOOOVO<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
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
		// Follows the same sequence as the value variant; only the output kind differs, because
		// TResult may be a reference type.
		TResult p7 = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(p7, context);
	}

	public AsyncObjectFunctionProxy_VOOOVO()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
