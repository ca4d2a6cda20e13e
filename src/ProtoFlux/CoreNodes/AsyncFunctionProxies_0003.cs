/*
 * Provides the same asynchronous six-argument function node in value-result and object-result
 * forms. Here the first two arguments are both read through ObjectInput, since neither T0 nor T1
 * is constrained to unmanaged types, while T2 to T5 stay on ValueInput. Execute reads every input
 * for the given context, awaits the wrapped delegate and passes the result to Result.Write
 * together with that context.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0003<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>>
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    /// <summary>
    /// Readonly and created in the constructor with this node passed in, so it is assigned exactly
    /// once per instance.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        Result.Write(await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context)), context);
    }

    public AsyncValueFunctionProxy_0003()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0003<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>>
    where T2 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public readonly ObjectOutput<TResult> Result;

    /// <summary>
    /// Nothing is written if the delegate throws or its task faults, because the await rethrows
    /// before Write is reached.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        Result.Write(await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context)), context);
    }

    public AsyncObjectFunctionProxy_0003()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
