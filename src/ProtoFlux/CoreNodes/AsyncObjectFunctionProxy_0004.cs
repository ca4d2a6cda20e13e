/*
 * Evaluates seven inputs, awaits a delegate that returns Task<TResult>, and writes the awaited
 * value to the Result output. T2 is the only argument without an unmanaged constraint, so it alone
 * uses an object input. TResult is also unconstrained, which is why the result goes through an
 * object output rather than a value output.
 */
#pragma warning disable CS1591, CS1573, CS0419, CS1574

using System;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.Store;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0004<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public ValueInput<T6> Arg6;

    /// <summary>
    /// Readonly, so it can only be assigned in the constructor, which creates it with this node as
    /// its owner.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // All seven arguments are captured before the await, so the delegate only ever sees values
        // from before the call began.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // Runs only after the task completes; if the task faults, Result is left unwritten.
        Result.Write(val, context);
    }

    public AsyncObjectFunctionProxy_0004()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
