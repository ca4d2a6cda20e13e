/*
 * Runs an eight-argument asynchronous delegate as a graph node. Execute evaluates every input
 * against the same context, in order from Arg0 to Arg7. It then passes the values by position to
 * the delegate and awaits its task. T0, T2, T6 and T7 are constrained to unmanaged and are read
 * through ValueInput fields, while T1, T3, T4 and T5 are read through ObjectInput.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_003A<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
    where T0 : unmanaged
    where T2 : unmanaged
    where T6 : unmanaged
    where T7 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        // The task is awaited, so if the delegate's task faults, the exception is rethrown out of
        // Execute.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
