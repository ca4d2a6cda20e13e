/*
 * Synchronously calls a seven-argument Func and stores its unmanaged result in a value output. T1
 * and T2 have no unmanaged constraint and use object inputs. T0 and T3 to T6 are unmanaged and use
 * value inputs.
 */
#pragma warning disable CS1591, CS1573, CS0419, CS1574

using System;
using FenrefenEngine;
using FenrefenEngine.Store;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0006<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    /// <summary>
    /// Readonly, so only the constructor assigns it; the node passes itself as the output's owner.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // Invoked after all seven inputs have been evaluated in order, Arg0 to Arg6.
        TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // Only reached when the delegate returns normally; an exception leaves Result unwritten.
        Result.Write(val, context);
    }

    public SyncValueFunctionProxy_0006()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
