/*
 * Calls a seven-argument Action from a graph node. The base class supplies the delegate, and
 * Execute evaluates every input in order with the given context and then invokes it synchronously.
 * Arguments of the unmanaged types T2, T3, T4 and T6 come through value inputs, and T0, T1 and T5
 * through object inputs.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

#pragma warning disable CS1591
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_0023<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>>
    where T2: unmanaged
    where T3: unmanaged
    where T4: unmanaged
    where T6: unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;

    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // The call runs to completion before Execute returns, and any exception it throws
        // propagates out of Execute.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}
