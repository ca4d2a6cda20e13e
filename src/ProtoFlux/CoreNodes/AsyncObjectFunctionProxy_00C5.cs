/*
 * Turns an eight-argument asynchronous function into a node with an object-typed output. Execute
 * reads all inputs, awaits the delegate and stores the outcome in Result. T0, T2, T6, T7 and
 * TResult are unconstrained and go through ObjectInput or ObjectOutput, while the unmanaged T1,
 * T3, T4 and T5 use ValueInput.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00C5<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : 
	DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ObjectInput<T7> Arg7;
	/// <summary>
	/// This field is assigned once in the constructor with this node as its argument and cannot be
	/// replaced afterwards.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_00C5()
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
		// The arguments are gathered before the await, and the write happens after it. A faulted
		// task rethrows here, so Result keeps whatever it held before this run.
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
	}
}
