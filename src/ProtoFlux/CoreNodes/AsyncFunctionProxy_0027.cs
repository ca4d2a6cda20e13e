/*
 * Two graph nodes that call an asynchronous seven-argument delegate handed in by the
 * DataModelAsyncMethodProxy base and publish its awaited result. Arguments whose type parameter is
 * constrained to unmanaged (T3, T4, T6) come through ValueInput pins, and T0, T1, T2 and T5 come
 * through ObjectInput pins. The two classes differ only in the result pin: a ValueOutput when
 * TResult is unmanaged, an ObjectOutput when it is not.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0027<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// Reads all seven inputs in order, Arg0 to Arg6, before the call, so every read happens before
	/// the first await. Each read passes default(T) as its second argument, which is zero-like for
	/// unmanaged types and null for reference types.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// The write runs only after the task completes; if the task faults, await rethrows and
		// Result is not written.
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public AsyncValueFunctionProxy_0027()
	{
		// Result is readonly, so this constructor is the only place it can be bound to this node.
		Result = new ValueOutput<TResult>(this);
	}
}
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0027<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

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
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public AsyncObjectFunctionProxy_0027()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
