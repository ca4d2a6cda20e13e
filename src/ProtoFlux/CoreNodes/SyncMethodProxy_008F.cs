using System;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous variant for a routine that returns nothing. Argument 0 is an object input here, so
/// only arguments 4, 5 and 6 need unmanaged types.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_008F<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;

    protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
    {
        // Arguments 0 to 3 and 7 use ObjectInput with no fallback. Arguments 4 to 6 fall back to
        // default(T).
        T0 value = Arg0.Evaluate(context);
        T1 value2 = Arg1.Evaluate(context);
        T2 value3 = Arg2.Evaluate(context);
        T3 value4 = Arg3.Evaluate(context);
        T4 value5 = Arg4.Evaluate(context, default(T4));
        T5 value6 = Arg5.Evaluate(context, default(T5));
        T6 value7 = Arg6.Evaluate(context, default(T6));
        T7 value8 = Arg7.Evaluate(context);
        // Runs inline, and any exception from the routine passes straight to the caller.
        method(value, value2, value3, value4, value5, value6, value7, value8);
    }
}
