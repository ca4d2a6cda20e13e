/*
 * Runs an eight-argument Action as a graph node, with no async step. Execute evaluates Arg0 to
 * Arg7 in order against one context and then calls the delegate with them on the same call path.
 * Nothing is written out. T2, T6 and T7 are unmanaged and use ValueInput, while T0, T1, T3, T4 and
 * T5 use ObjectInput.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_003B<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
    where T2 : unmanaged
    where T6 : unmanaged
    where T7 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        // The call is synchronous, so Execute returns only after the delegate has finished, and an
        // exception from the delegate propagates straight out.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
