/*
 * Wraps an eight-argument synchronous Action as a node that produces no output. It differs from
 * SyncMethodProxy_0096 only in that T0 is unconstrained and read through ObjectInput. T3, T5 and
 * T6 stay unmanaged and use ValueInput.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_0097<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
where T3 : unmanaged
where T5 : unmanaged
where T6 : unmanaged
{
    /// <summary>
    /// ObjectInput is used here because T0 carries no unmanaged constraint in this class.
    /// </summary>
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    /// <summary>
    /// The eight inputs are evaluated in order, each falling back on default(Tn), before the single
    /// Invoke.
    /// </summary>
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
        method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
