/*
 * Runs a synchronous six-argument function as a graph node and writes its unmanaged return value
 * to a value output. T0 to T3 and TResult are constrained to unmanaged, which pairs them with
 * ValueInput and ValueOutput, while T4 and T5 use ObjectInput. Inputs are evaluated first, then
 * the function is called, then Result is written.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0030<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
    public readonly ValueOutput<TResult> Result;

    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
        T1 arg1 = ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
        T2 arg2 = ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
        T3 arg3 = ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
        T4 arg4 = ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
        T5 arg5 = ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
        // An exception from the function leaves Execute before Write, so no result is written for
        // that call.
        TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
        ExecutionContextExtensions.Write(Result, val, context);
    }

    /// <summary>
    /// Creates the ValueOutput with this node as owner. Because Result is readonly, it cannot be
    /// replaced after construction.
    /// </summary>
    public SyncValueFunctionProxy_0030()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
