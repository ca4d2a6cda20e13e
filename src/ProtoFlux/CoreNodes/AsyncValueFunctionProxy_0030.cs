/*
 * Runs an async six-argument function as a graph node and writes its unmanaged result to a
 * ValueOutput. T0 to T3 and TResult must be unmanaged, which is what lets them use value ports,
 * while T4 and T5 use object ports. Inputs are evaluated first, then the task is awaited, then
 * Result is written within the passed context.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0030<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
    public readonly ValueOutput<TResult> Result;

    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
        T1 arg1 = ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
        T2 arg2 = ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
        T3 arg3 = ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
        T4 arg4 = ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
        T5 arg5 = ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
        // If the task faults, the await rethrows and the write below does not run.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        ExecutionContextExtensions.Write(Result, val, context);
    }

    /// <summary>
    /// Result is readonly and gets its ValueOutput here, owned by this node.
    /// </summary>
    public AsyncValueFunctionProxy_0030()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
