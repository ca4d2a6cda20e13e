/*
 * Exposes a synchronous six-argument Action as a graph node. Execute evaluates each input in
 * parameter order and calls the action, and nothing is written back. T0 to T3 are unmanaged and
 * read through ValueInput, while T4 and T5 are read through ObjectInput.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0030<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    /// <summary>
    /// The call runs to completion before Execute returns, and an exception thrown by the action
    /// passes straight out.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
    {
        // The third argument to Evaluate is the fallback value, here the type's default.
        T0 arg0 = ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
        T1 arg1 = ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
        T2 arg2 = ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
        T3 arg3 = ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
        T4 arg4 = ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
        T5 arg5 = ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
        method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}
