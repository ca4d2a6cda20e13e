/*
 * Wraps an eight-argument delegate that returns Task<TResult> as a node and exposes the awaited
 * result on an object output. Execute reads Arg0 through Arg7, awaits the delegate, then writes
 * the result. T0, T1 and T7 are unmanaged value inputs; TResult has no constraint, so it goes
 * through ObjectOutput.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_007C<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// This field is readonly, so it is set only in the constructor and is never replaced after
	/// construction.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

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
		// Result.Write comes after the await. If the delegate's task faults, the exception
		// propagates and nothing is written.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(result, context);
	}

	public AsyncObjectFunctionProxy_007C()
	{
		// The output is built with this node passed in, in the constructor rather than as a field
		// initializer.
		Result = new ObjectOutput<TResult>(this);
	}
}
