/*
 * Exposes a synchronous six-argument function with an object result as a graph node. Only T1 to T3
 * are unmanaged and take ValueInput ports, while T0, T4, T5 and TResult use object ports. Execute
 * reads all inputs in order, calls the function once and writes its return value to Result.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0031<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
{
    public readonly ObjectOutput<TResult> Result;

    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        // Each Evaluate call passes the type's default as fallback. For an object input whose type
        // is a reference type, that default is null.
        T0 arg0 = ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
        T1 arg1 = ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
        T2 arg2 = ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
        T3 arg3 = ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
        T4 arg4 = ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
        T5 arg5 = ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
        TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
        // The write uses the same context the inputs were evaluated in.
        ExecutionContextExtensions.Write(Result, val, context);
    }

    /// <summary>
    /// Result is readonly, so this constructor is the only place it is set.
    /// </summary>
    public SyncObjectFunctionProxy_0031()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
