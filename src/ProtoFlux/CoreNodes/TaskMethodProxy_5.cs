/*
 * Adapts five-argument delegates into graph nodes in which T0 and T2 are unconstrained and read
 * through ObjectInput, while T1, T3 and T4 are unmanaged and read through ValueInput. Six classes
 * cover synchronous actions, synchronous functions with value or object results, and the same
 * three shapes returning Task. Each Execute evaluates the inputs against the context in argument
 * order and invokes the delegate its base class passes in. It then writes any return value to
 * Result with that same context. Whether TResult is unmanaged decides between ValueOutput and
 * ObjectOutput, and both function variants share one display name.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Returns nothing, so there is no output field; the node's only effect is whatever the delegate
/// does.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0005<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;

	/// <summary>
	/// Inputs are read left to right before the call; an input that throws stops evaluation before
	/// the delegate runs.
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
/// <summary>
/// TResult must be unmanaged here; a delegate returning a reference type has to use
/// SyncObjectFunctionProxy_0005 instead.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0005<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_0005()
	{
		// Result is readonly and bound to this node once, in the constructor.
		Result = new ValueOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		TResult result = method(arg0, arg1, arg2, arg3, arg4);
		// The value is written with the same context the inputs were evaluated in, right after a
		// synchronous call; if the delegate throws, nothing is written.
		Result.Write(result, context);
	}
}
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0005<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_0005()
	{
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
/// <summary>
/// Execute returns a Task that completes only when the delegate's own task does, unlike
/// SyncMethodProxy_0005, which returns as soon as the call does.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0005<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;

	/// <summary>
	/// The argument values are captured before the await, so they are not read again after the
	/// delegate's task resumes.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		await method(arg0, arg1, arg2, arg3, arg4);
	}
}
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0005<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_0005()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		TResult result = await method(arg0, arg1, arg2, arg3, arg4);
		// Runs only after the awaited task has produced its value; a faulted task propagates its
		// exception and skips this write.
		Result.Write(result, context);
	}
}
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0005<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_0005()
	{
		// Bound in the constructor because the field is readonly; TResult is unconstrained, hence
		// ObjectOutput.
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		TResult result = await method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(result, context);
	}
}
