/*
 * Wraps an asynchronous eight-argument delegate that returns a plain Task as a graph node with no
 * output. Execute reads the eight inputs from the context and then awaits the delegate. Type
 * parameters constrained to unmanaged (T0, T2, T3, T7) get ValueInput ports, and the rest (T1, T4,
 * T5, T6) get ObjectInput ports.
 */
using System;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_0072<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T7 : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;
    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ValueInput<T3> Arg3;
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
    public global::ProtoFlux.Core.ValueInput<T7> Arg7;

    /// <summary>
    /// All eight inputs are evaluated in order, Arg0 to Arg7, before the delegate is called, each
    /// with default(Tn) as its second argument. The node's task completes only when the delegate's
    /// task does, and an exception from it comes back through the await.
    /// </summary>
    protected override async System.Threading.Tasks.Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task> method, FenrefenEngineContext context)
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
