/*
 * Wraps an eight-argument asynchronous delegate as a node. Execute reads Arg0 through Arg7 from
 * the context in order, then awaits the delegate with those values. Parameters constrained to
 * unmanaged (T0, T3, T5, T6) are read through ValueInput, and the rest through ObjectInput.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0096<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
where T0 : unmanaged
where T3 : unmanaged
where T5 : unmanaged
where T6 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    /// <summary>
    /// All eight inputs are evaluated before the call, each with default(Tn) as its default value.
    /// Awaiting the returned Task means that an exception from the delegate surfaces from Execute.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
