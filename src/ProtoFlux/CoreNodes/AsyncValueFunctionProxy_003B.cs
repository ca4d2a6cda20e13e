/*
 * Runs an eight-argument asynchronous function that returns an unmanaged value, as a graph node.
 * Execute evaluates Arg0 to Arg7 in order against one context, awaits the delegate called with
 * them, and writes the value to Result in that same context. T2, T6 and T7 use ValueInput. T0 has
 * no constraint and comes through an ObjectInput. TResult must be unmanaged, so Result is a
 * ValueOutput.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_003B<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T2 : unmanaged
    where T6 : unmanaged
    where T7 : unmanaged
    where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context);
        var arg1 = Arg1.Evaluate(context);
        var arg2 = Arg2.Evaluate(context);
        var arg3 = Arg3.Evaluate(context);
        var arg4 = Arg4.Evaluate(context);
        var arg5 = Arg5.Evaluate(context);
        var arg6 = Arg6.Evaluate(context);
        var arg7 = Arg7.Evaluate(context);
        var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // This line is not reached if the awaited task throws, so Result is written only with a
        // completed value.
        Result.Write(result, context);
    }

    public AsyncValueFunctionProxy_003B()
    {
        // Result is readonly, so it is assigned only here, and it is built with this node passed
        // in.
        this.Result = new ValueOutput<TResult>(this);
    }
}
