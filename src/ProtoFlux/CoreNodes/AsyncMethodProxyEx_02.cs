/*
 * Wraps an eight-argument asynchronous delegate as a ProtoFlux node in three shapes: one that only
 * awaits a Task, one that writes an unmanaged result to a ValueOutput, and one that writes any
 * other result to an ObjectOutput. Arguments 2, 4, 6 and 7 are constrained to unmanaged types and
 * are read through ValueInput; the others are read through ObjectInput. Each Execute reads all
 * eight inputs in order from one context, then awaits the delegate.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// This node has no output, so the awaited Task finishing is its only effect, and an exception from
/// the delegate leaves Execute.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_002B<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Each input is read once per call, before the delegate runs, so the delegate gets the values
	/// as they were at that moment.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// TResult is constrained to unmanaged here, which is why the result goes to a ValueOutput rather
/// than an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_002B<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// This is created in the constructor with this node as owner, and readonly keeps the same port
	/// for the node's lifetime.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_002B()
	{
		Result = new ValueOutput<TResult>((Node)(object)this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// This write happens only after the awaited Task completes. If the delegate faults, the
		// exception leaves Execute and nothing is written.
		Result.Write<TResult>(val, (ExecutionContext)(object)context);
	}
}
/// <summary>
/// This works like the value variant, but TResult has no constraint, so a reference or managed
/// result goes through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_002B<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_002B()
	{
		Result = new ObjectOutput<TResult>((Node)(object)this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write<TResult>(val, (ExecutionContext)(object)context);
	}
}
