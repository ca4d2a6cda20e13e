/*
 * Wraps eight-argument asynchronous delegates as graph nodes. Each Execute reads its eight inputs
 * from the context in order Arg0 to Arg7 and awaits the delegate with them; the two function
 * variants then write the awaited value to Result. Positions 1, 3 and 6 are constrained to
 * unmanaged types and use ValueInput. The other five use ObjectInput, passing default(T) to
 * Evaluate as the fallback. The two function classes differ only in whether TResult is unmanaged,
 * which selects ValueOutput or ObjectOutput for the result.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using FenrefenEngine;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Proxy for a delegate returning a plain Task, so there is no result output, only the arguments.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00B5<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T1 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	/// <summary>
	/// All eight arguments are evaluated before the delegate is called, so each input is read once
	/// per execution, at the moment Execute starts.
	/// </summary>
	protected async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Used when TResult is unmanaged, which allows the result to be exposed through a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00B5<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Readonly and assigned only in the constructor, so the output object stays fixed for the life
	/// of the node.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The write happens only after the awaited task completes; if the task faults, the await
		// rethrows and Result is not written for this run.
		Result.Write(val, context);
	}

	/// <summary>
	/// Passes this node into the output so the output is tied to the node that owns it.
	/// </summary>
	public AsyncValueFunctionProxy_00B5()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00B5<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	/// <summary>
	/// ObjectOutput is used here because TResult carries no unmanaged constraint and may be a
	/// reference type.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}

	public AsyncObjectFunctionProxy_00B5()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
