/*
 * Turns a delegate with eight parameters that returns a Task into ProtoFlux nodes. Each node
 * evaluates its eight inputs against the given context, passes them to the delegate in order and
 * awaits it. The two function variants then write the awaited value to their Result output. T0, T1
 * and T5 are constrained to unmanaged and are read through ValueInput fields, while T2, T3, T4, T6
 * and T7 come from ObjectInput fields. The value and object function variants differ only in
 * whether TResult is unmanaged, which selects ValueOutput or ObjectOutput for the result.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_00DC<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Inputs are read in order from Arg0 to Arg7, all before the delegate is invoked, so no input
	/// is evaluated after the await.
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
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_00DC<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Created in the constructor with this node as its owner; because it is readonly, it is bound
	/// once per node instance.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_00DC()
	{
		Result = new ValueOutput<TResult>(this);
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
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Runs only after the awaited task completes; if that task faults, the exception
		// propagates out of Execute and the write is skipped.
		Result.Write(value, context);
	}
}
/// <summary>
/// Same flow as the value variant above, but TResult has no unmanaged constraint, so the result
/// goes through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_00DC<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_00DC()
	{
		Result = new ObjectOutput<TResult>(this);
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
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(value, context);
	}
}
