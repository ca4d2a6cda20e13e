/*
 * Runs an asynchronous seven-argument delegate as a node whose result goes to a value output, so
 * TResult must be unmanaged. Execute evaluates the inputs in order, awaits the delegate and writes
 * the result into Result in the same context. T0, T2, T3, T4 and T6 are unmanaged and use value
 * inputs, while T1 and T5 use object inputs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

#pragma warning disable CS1591
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0022<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
    where T0: unmanaged
    where T2: unmanaged
    where T3: unmanaged
    where T4: unmanaged
    where T6: unmanaged
    where TResult: unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // Result is written only after the awaited task finishes. A faulted task throws here, and
        // nothing is written.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(val, context);
    }

    public AsyncValueFunctionProxy_0022()
    {
        // Readonly field, so it is set once here with this node passed to the output.
        Result = new ValueOutput<TResult>(this);
    }
}
