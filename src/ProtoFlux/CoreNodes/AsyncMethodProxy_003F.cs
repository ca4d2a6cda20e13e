/*
 * Wraps a seven-argument asynchronous delegate as a node. Each call evaluates six object inputs
 * and one value input against the given context, then awaits the delegate with them in positional
 * order.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_003F<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    /// <summary>
    /// Only the last argument is a ValueInput, matching the unmanaged constraint that the class
    /// places on T6 alone.
    /// </summary>
    public ValueInput<T6> Arg6;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}
