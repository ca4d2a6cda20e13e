/*
 * Wraps a seven-parameter delegate that returns Task<TResult> as a node with one object output.
 * Execute evaluates Arg0 through Arg6 in order, awaits the delegate, and then writes the awaited
 * value to Result in the same context. T0, T4 and T5 are unconstrained and use ObjectInput; the
 * unmanaged ones use ValueInput.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0031<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
    where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // This line runs only after the task completes successfully; a faulted or cancelled task
        // throws at the await and leaves Result unwritten.
        Result.Write(val, context);
    }

	public AsyncObjectFunctionProxy_0031()
    {
        // Result is readonly, so the constructor is the only place it can be created, with this
        // node passed to it.
        Result = new ObjectOutput<TResult>(this);
    }
}
