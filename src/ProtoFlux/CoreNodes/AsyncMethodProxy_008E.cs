/*
 * Wraps an eight-argument asynchronous delegate, supplied by the base class, as a node. On
 * execution it reads each input from the context in order, then calls the delegate and awaits its
 * task. Arguments 0, 4, 5 and 6 are constrained to unmanaged types and are read through value
 * inputs. The other arguments are read through object inputs.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.CodeFlow;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_008E<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task>> where T0 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;

    protected override async Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task> method, FenrefenEngineContext context)
    {
        // Value inputs pass default(T) as an extra argument to Evaluate, while the object inputs
        // below are read without one.
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context);
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
