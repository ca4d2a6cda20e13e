/*
 * Runs an eight-argument delegate whose task yields a TResult and puts that value on an object
 * output. Execute evaluates the inputs against the context, awaits the delegate, then writes the
 * awaited value to Result with the same context. T0, T4, T6 and T7 are unmanaged and read through
 * ValueInput.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_002E<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T4 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public readonly ObjectOutput<TResult> Result;

	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public AsyncObjectFunctionProxy_002E()
	{
		// Result is readonly, so it is created once here, with this node passed to it.
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// The write happens only after the task completes; if the task faults, the exception
		// leaves Execute and Result is not written.
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
	}
}
