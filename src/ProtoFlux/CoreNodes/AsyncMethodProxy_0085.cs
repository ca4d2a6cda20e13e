/*
 * Wraps an eight-parameter asynchronous delegate that returns a plain Task as a node. Execute
 * reads all eight inputs against the given context and awaits the delegate. T1 and T3 through T6
 * are constrained to unmanaged types and are read through ValueInput fields; T0, T2 and T7 are
 * read through ObjectInput fields.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using Elements.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0085<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{

    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        // C# evaluates arguments left to right, so Arg0 through Arg7 are all read before the
        // delegate starts. Each read passes default(T) as its second argument, and Execute
        // finishes only when the returned task completes.
        await method(Arg0.Evaluate(context, default(T0)), Arg1.Evaluate(context, default(T1)), Arg2.Evaluate(context, default(T2)), Arg3.Evaluate(context, default(T3)), Arg4.Evaluate(context, default(T4)), Arg5.Evaluate(context, default(T5)), Arg6.Evaluate(context, default(T6)), Arg7.Evaluate(context, default(T7)));
    }
}
