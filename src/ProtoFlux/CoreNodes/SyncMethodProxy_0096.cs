/*
 * Wraps an eight-argument synchronous Action as a node that produces no output. Execute evaluates
 * Arg0 through Arg7 in order and then invokes the delegate with them. Type parameters constrained
 * to unmanaged (T0, T3, T5, T6) are read through ValueInput, and the others through ObjectInput.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_0096<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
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
    /// Each input is evaluated before the call, with default(Tn) as its default value. Any
    /// exception thrown by the delegate propagates out of Execute.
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
