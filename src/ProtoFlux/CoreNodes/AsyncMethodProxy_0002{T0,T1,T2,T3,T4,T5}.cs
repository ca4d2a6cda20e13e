/*
 * Wraps an asynchronous six-argument method with no result. Execute evaluates Arg0 through Arg5 in
 * order, reading Arg1 through ObjectInput since T1 is unconstrained, then awaits the returned
 * Task, so the node's own task finishes only when the wrapped call does.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0002<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>>
    where T0 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
    {
        await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context));
    }
}
