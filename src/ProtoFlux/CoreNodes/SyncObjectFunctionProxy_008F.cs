using System;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous function with no constraint on TResult, so the result goes through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_008F<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ObjectOutput<TResult> Result;

    protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        // Object inputs have no fallback. Value inputs 4 to 6 use default(T).
        T0 value = Arg0.Evaluate(context);
        T1 value2 = Arg1.Evaluate(context);
        T2 value3 = Arg2.Evaluate(context);
        T3 value4 = Arg3.Evaluate(context);
        T4 value5 = Arg4.Evaluate(context, default(T4));
        T5 value6 = Arg5.Evaluate(context, default(T5));
        T6 value7 = Arg6.Evaluate(context, default(T6));
        T7 value8 = Arg7.Evaluate(context);
        // The returned value is passed on unchanged to Result.
        TResult value9 = method(value, value2, value3, value4, value5, value6, value7, value8);
        Result.Write(value9, context);
    }

    public SyncObjectFunctionProxy_008F()
    {
        // The output is bound to this node once and stays fixed for the node's lifetime.
        Result = new ObjectOutput<TResult>(this);
    }
}
