/*
 * Wraps an eight-argument Action as a node with no output. Execute evaluates Arg0 to Arg7 from the
 * context and calls the delegate with them synchronously. T0, T2, T3 and T7 are unmanaged and read
 * through ValueInput ports; T1, T4, T5 and T6 are read through ObjectInput ports.
 */
using System;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_0072<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T7 : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;
    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ValueInput<T3> Arg3;
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
    public global::ProtoFlux.Core.ValueInput<T7> Arg7;

    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        // Nothing is written back to the context. An exception from the delegate propagates out of
        // Execute after every input has already been evaluated.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
