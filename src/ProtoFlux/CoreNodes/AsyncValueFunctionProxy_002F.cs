/*
 * Evaluates eight inputs against the passed context, awaits the delegate with them and stores the
 * returned value on Result. Only T4, T6, T7 and TResult carry the unmanaged constraint, so those
 * use value ports, while T0 to T3 and T5 are object inputs.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_002F<T0, T1, T2, T3, T4, T5, T6, T7, TResult>
    : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T4 : unmanaged
    where T6 : unmanaged
    where T7 : unmanaged
    where TResult : unmanaged
{
    public readonly ValueOutput<TResult> Result;

    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    public ValueInput<T7> Arg7;

    public AsyncValueFunctionProxy_002F()
    {
        // The readonly output is created once per node instance, with the node itself passed in.
        Result = new ValueOutput<TResult>(this);
    }

    protected override async Task Execute(
        Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method,
        FenrefenEngineContext context
    )
    {
        // Each input is read in turn before the delegate runs, and none is read again afterwards.
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        TResult val9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Runs only after a successful await, so Result is not written when the task fails.
        Result.Write(val9, context);
    }
}
