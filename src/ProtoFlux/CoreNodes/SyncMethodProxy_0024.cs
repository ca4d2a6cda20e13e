/*
 * Calls a seven-argument Action from a graph node. Execute evaluates Arg0 through Arg6 in order
 * with the given context and then invokes the delegate synchronously. T0, T1, T3, T4 and T6 are
 * unmanaged and use value inputs, while T2 and T5 use object inputs.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

#pragma warning disable CS1591
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_0024<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>>
    where T0: unmanaged
    where T1: unmanaged
    where T3: unmanaged
    where T4: unmanaged
    where T6: unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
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
        // This runs synchronously, so the node's work is finished when Execute returns, and
        // exceptions from the delegate pass straight through.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}
