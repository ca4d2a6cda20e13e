/*
 * Runs a seven-parameter delegate that returns Task<TResult> and exposes the awaited value on an
 * object output. Execute reads Arg0 to Arg6 from the context one after another, awaits the call,
 * then stores the value through Result. Here T1, T4 and T5 come from ObjectInput, while unmanaged
 * T0, T2, T3 and T6 come from ValueInput.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0032<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
    where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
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
        // All seven inputs are captured before the await, so the delegate sees the values the
        // context held when Execute began.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(val, context);
    }

	public AsyncObjectFunctionProxy_0032()
    {
        // A readonly output field must be assigned here; TResult has no unmanaged constraint,
        // hence ObjectOutput.
        Result = new ObjectOutput<TResult>(this);
    }
}
