/*
 * Wraps a six-parameter delegate returning Task of TResult as an async graph node whose Arg1 and
 * Arg4 are unmanaged ValueInputs and whose other arguments are ObjectInputs. Execute reads all six
 * inputs in order, awaits the delegate, then writes the result to an ObjectOutput, so TResult
 * needs no unmanaged constraint.
 */
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

#pragma warning disable CS1591

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>This node invokes a member asynchronously, but outputs a value rather than an async task.</summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_OVOOVO<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T1 : unmanaged where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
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
		// If the awaited task faults, the exception leaves Execute and Result is not written.
		TResult p7 = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(p7, context);
	}

	public AsyncObjectFunctionProxy_OVOOVO()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
