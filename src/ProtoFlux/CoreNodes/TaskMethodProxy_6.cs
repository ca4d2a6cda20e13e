/*
 * Provides the synchronous action and function nodes and the asynchronous action node for
 * five-argument delegates in which T1 and T2 are unconstrained and read through ObjectInput, while
 * T0, T3 and T4 are unmanaged and read through ValueInput. Each Execute evaluates Arg0 to Arg4
 * against the context in order and then calls the delegate handed in by its base class. The
 * function nodes write the return value to Result straight after the call, through ValueOutput
 * when TResult is unmanaged and ObjectOutput otherwise.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_0006<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	/// <summary>
	/// Arg0 is a ValueInput here because T0 is constrained to unmanaged; Arg1 and Arg2 are
	/// unconstrained and so use ObjectInput.
	/// </summary>
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;

	/// <summary>
	/// All five arguments are evaluated in declaration order before the call, so each reflects the
	/// context at the moment this node runs.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		method(arg0, arg1, arg2, arg3, arg4);
	}
}
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0006<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_0006()
	{
		// The readonly output must be bound to this node here, since it cannot be assigned after
		// construction.
		Result = new ValueOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		// If the delegate throws, control leaves Execute before the following Write, so no result
		// is written for this run.
		TResult result = method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(result, context);
	}
}
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0006<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_0006()
	{
		// TResult is unconstrained in this variant, so the output is an ObjectOutput even for
		// reference types.
		Result = new ObjectOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		TResult result = method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(result, context);
	}
}
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0006<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		// Awaiting keeps this node's Task pending until the delegate's task completes, and a
		// faulted task rethrows here.
		await method(arg0, arg1, arg2, arg3, arg4);
	}
}
