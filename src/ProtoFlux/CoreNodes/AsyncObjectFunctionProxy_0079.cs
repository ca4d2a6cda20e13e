/*
 * Runs a seven-argument asynchronous delegate from the base class as a graph node and publishes
 * what it returns. Arguments one and two are unmanaged value inputs and the rest are object
 * inputs. The awaited TResult goes to an object output.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0079<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Every input is evaluated before the delegate is called, in order from zero to six.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// If the task faults, await rethrows and the write below is skipped.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(in value, context);
	}

	/// <summary>
	/// Result is readonly, so it can only be created here or in an initializer.
	/// </summary>
	public AsyncObjectFunctionProxy_0079()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
