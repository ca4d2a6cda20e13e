/*
 * Wraps a five-argument asynchronous delegate as a graph node. Execute receives the delegate from
 * the DataModelAsyncMethodProxy base, reads the five inputs against the given context, awaits the
 * call and, in the function variants, writes the awaited value to Result. T0, T1, T3 and T4 are
 * unmanaged and read through ValueInput, while T2 has no constraint and is read through
 * ObjectInput. The two function variants differ only in whether TResult is unmanaged, which
 * selects ValueOutput or ObjectOutput.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0004<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;

	/// <summary>
	/// All five inputs are evaluated, Arg0 through Arg4, before the delegate is invoked, so none is
	/// read while the call is in flight.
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
public class AsyncValueFunctionProxy_0004<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_0004()
	{
		// Result is readonly, so it can only be bound to this node here, at construction.
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		// The write follows the await, so if the delegate throws or its task faults, the exception
		// leaves Execute and Write is skipped.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(result, context);
	}
}
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0004<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_0004()
	{
		// Unlike the value variant, TResult is unconstrained here, so reference-typed results are
		// written through ObjectOutput.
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
