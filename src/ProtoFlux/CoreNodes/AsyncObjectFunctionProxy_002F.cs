/*
 * Calls an async six-argument function from a graph node and publishes its result on an object
 * output. Only T4 is constrained to unmanaged and read through a ValueInput. The other five
 * arguments and TResult go through object ports. Execute evaluates the inputs, awaits the
 * function, then writes the value to Result in the same context.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_002F<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T4 : unmanaged
{
    /// <summary>
    /// Readonly, so it can only be assigned in the constructor, which creates it with this node as
    /// owner.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;

    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
        T1 arg1 = ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
        T2 arg2 = ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
        T3 arg3 = ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
        T4 arg4 = ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
        T5 arg5 = ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
        // Result is written only once the task completes. If the task throws, the exception leaves
        // Execute before Write runs.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        ExecutionContextExtensions.Write(Result, val, context);
    }

    public AsyncObjectFunctionProxy_002F()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
