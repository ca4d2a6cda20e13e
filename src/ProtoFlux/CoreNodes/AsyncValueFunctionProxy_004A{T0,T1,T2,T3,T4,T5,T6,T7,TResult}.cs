/*
 * Wraps an eight-argument delegate returning Task<TResult> as a node with a value output. Execute
 * gathers inputs 0 to 7 in order against one context, awaits the call, and then writes the result
 * to Result. Object inputs are at slots 1, 3 and 6 and value inputs at 0, 2, 4, 5 and 7. TResult
 * must be unmanaged, and that constraint is what allows the ValueOutput.
 */
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", default(bool))]
public class AsyncValueFunctionProxy_004A<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T0: unmanaged where T2: unmanaged where T4: unmanaged where T5: unmanaged where T7: unmanaged where TResult : unmanaged
{
    /// <summary>
    /// A slot's input kind and its constraint change together: ValueInput needs unmanaged and
    /// ObjectInput needs none.
    /// </summary>
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;
    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
    public global::ProtoFlux.Core.ValueInput<T4> Arg4;
    public global::ProtoFlux.Core.ValueInput<T5> Arg5;
    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
    public global::ProtoFlux.Core.ValueInput<T7> Arg7;
    /// <summary>
    /// Readonly and constructed once with this node as owner. Dropping the unmanaged constraint on
    /// TResult would mean switching to an ObjectOutput.
    /// </summary>
    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

    public AsyncValueFunctionProxy_004A()
    {
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }

    protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        // Evaluation happens in index order and is complete before the call.
        var arg0 = Arg0.Evaluate(context, default(T0)!);
        var arg1 = Arg1.Evaluate(context, default(T1)!);
        var arg2 = Arg2.Evaluate(context, default(T2)!);
        var arg3 = Arg3.Evaluate(context, default(T3)!);
        var arg4 = Arg4.Evaluate(context, default(T4)!);
        var arg5 = Arg5.Evaluate(context, default(T5)!);
        var arg6 = Arg6.Evaluate(context, default(T6)!);
        var arg7 = Arg7.Evaluate(context, default(T7)!);
        var output = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // The result is written only after the task succeeds. On a fault, the exception leaves
        // Execute here and no write happens.
        Result.Write(output, context);
    }
}
