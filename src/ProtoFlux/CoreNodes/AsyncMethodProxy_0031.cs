/*
 * Exposes an async six-argument delegate with no result as a graph node, evaluating every input
 * before awaiting the call. Only T1 to T3 are constrained to unmanaged and read through
 * ValueInput. T0, T4 and T5 come through ObjectInput, so they may be reference types.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0031<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    /// <summary>
    /// Arguments are evaluated in parameter order with default values as fallbacks, so the delegate
    /// gets one value per parameter. A faulted task rethrows at the await.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
        T1 arg1 = ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
        T2 arg2 = ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
        T3 arg3 = ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
        T4 arg4 = ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
        T5 arg5 = ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
        await method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}
