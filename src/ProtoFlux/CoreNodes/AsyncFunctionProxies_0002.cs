/*
 * Wraps an asynchronous six-argument function as a graph node in two forms that differ only in how
 * the result is exposed: the value form requires an unmanaged TResult and writes to a ValueOutput,
 * while the object form accepts any result type and writes to an ObjectOutput. In both, Arg1 is
 * read through an ObjectInput because T1 has no unmanaged constraint, and the other five arguments
 * use ValueInput. Execute reads all six inputs, awaits the delegate, then stores its result.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0002<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>>
    where T0 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where TResult : unmanaged
{
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        // Arguments are evaluated left to right, Arg0 first, before the delegate runs. The output
        // is written only once the task completes, so a faulted task leaves Result unwritten.
        Result.Write(await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context)), context);
    }

    public AsyncValueFunctionProxy_0002()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0002<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>>
    where T0 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        Result.Write(await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context)), context);
    }

    public AsyncObjectFunctionProxy_0002()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
