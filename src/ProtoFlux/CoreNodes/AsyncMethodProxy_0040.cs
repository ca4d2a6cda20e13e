/*
 * Wraps a seven-argument asynchronous delegate whose first six arguments come from value inputs,
 * because T0 through T5 must be unmanaged, and whose seventh comes from an object input. Execute
 * evaluates all seven against the context in order, then awaits the delegate.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0040<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public ObjectInput<T6> Arg6;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // Execute finishes only when this task does, and any exception from the task propagates
        // out of Execute.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}
