/*
 * Two graph nodes that call a six-argument asynchronous function, whose T1 parameter is unmanaged
 * and so is read through a ValueInput while the others use ObjectInput. Execute reads all six
 * inputs from the given context, awaits the function and writes the awaited value to Result.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Runtimes.Execution;
namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Variant where TResult is also unmanaged, which is what allows the result to go out through a
/// ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_003D<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T1 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// All six arguments are read before the call. If the task faults, the exception leaves
		// Execute and Result.Write is never reached.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxy_003D()
	{
		// Result is readonly, so it can only be assigned here. This node is passed to the output's
		// constructor.
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same node as above, except that TResult is unconstrained, so the awaited value is written to an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_003D<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T1 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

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
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_003D()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
