using System;
using System.Threading.Tasks;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.CodeFlow;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Awaits an eight-argument routine that returns a plain Task. Arguments 0, 4, 5 and 6 are
/// unmanaged value types read through ValueInput, while the others go through ObjectInput and carry
/// no such constraint.
/// </summary>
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
        // Value inputs get default(T) as a fallback, so zero or the struct default reaches the
        // routine. Object inputs pass no fallback.
        T0 value = Arg0.Evaluate(context, default(T0));
        T1 value2 = Arg1.Evaluate(context);
        T2 value3 = Arg2.Evaluate(context);
        T3 value4 = Arg3.Evaluate(context);
        T4 value5 = Arg4.Evaluate(context, default(T4));
        T5 value6 = Arg5.Evaluate(context, default(T5));
        T6 value7 = Arg6.Evaluate(context, default(T6));
        T7 value8 = Arg7.Evaluate(context);
        // All eight inputs are read before the call, so the routine receives values from the same
        // evaluation pass. Nothing is written once the await ends.
        await method(value, value2, value3, value4, value5, value6, value7, value8);
    }
}
