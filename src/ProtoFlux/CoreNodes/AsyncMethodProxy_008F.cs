/*
 * Exposes an eight-argument asynchronous delegate from the base class as a node. Executing the
 * node evaluates all inputs in order and then awaits the delegate's task. Only arguments 4, 5 and
 * 6 are constrained to unmanaged types and read through value inputs. Argument 0 is an object
 * input here, unlike in AsyncMethodProxy_008E.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.CodeFlow;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_008F<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task>> where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;

    protected override async Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task> method, FenrefenEngineContext context)
    {
        // All eight reads finish before the delegate runs, so none of them is evaluated inside the
        // delegate.
        T0 arg0 = Arg0.Evaluate(context);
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
