/*
 * Wraps a seven-argument asynchronous delegate that returns a value. Execute evaluates six object
 * inputs and one value input against the context, awaits the delegate, and writes the awaited
 * result to the object output Result.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_003F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public readonly ObjectOutput<TResult> Result;

    public AsyncObjectFunctionProxy_003F()
    {
        // Result is created once here and bound to this node; because it is readonly, it is never
        // replaced.
        Result = new ObjectOutput<TResult>(this);
    }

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
        // Reached only after the task completes without throwing, so a faulted call writes nothing
        // to Result.
        Result.Write(val, context);
    }
}
