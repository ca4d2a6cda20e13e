/*
 * Turns a delegate that takes eight arguments and returns Task<TResult> into an asynchronous node
 * whose unmanaged result is published on a ValueOutput. Execute evaluates the inputs, awaits the
 * delegate provided by DataModelAsyncMethodProxy, and writes the awaited value to Result.
 * Arguments 3, 5 and 6 go through ValueInput and the others through ObjectInput.
 */
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using ProtoFlux.Nodes.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0097<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// The unmanaged constraint on TResult is what allows a ValueOutput here rather than an
	/// ObjectOutput.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// The eight reads happen in order before the delegate is invoked, each with default(T) as
		// the second argument to Evaluate.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Written only once the Task has completed. If the awaited Task faults, the exception
		// propagates and Result is not written.
		Result.Write(val, context);
	}

	/// <summary>
	/// The constructor is the only place the readonly Result can be set. It passes this node as
	/// owner.
	/// </summary>
	public AsyncValueFunctionProxy_0097()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
