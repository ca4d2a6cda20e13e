/*
 * Synchronously calls a seven-argument Action supplied by the DataModelMethodProxy base. T0 and T2
 * have no unmanaged constraint and use object inputs, while T1 and T3 to T6 use value inputs.
 * Since the delegate returns nothing, the node has no output.
 */
#pragma warning disable CS1591, CS1573, CS0419, CS1574

using System;
using FenrefenEngine;
using FenrefenEngine.Store;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0005<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
    {
        // Every input is read against the same context, in order Arg0 to Arg6.
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // Runs inline once all seven arguments are ready; any exception from the delegate leaves
        // Execute directly.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}
