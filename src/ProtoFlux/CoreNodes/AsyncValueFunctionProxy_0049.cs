/*
 * Runs an eight-argument delegate returning Task<TResult> as a node with a value output. Execute
 * evaluates inputs 0 to 7 in order, awaits the delegate, and writes the result to Result in the
 * same context. Slots 0, 3 and 6 are object inputs and the others are value inputs. TResult is
 * constrained to unmanaged, which is what pairs it with a ValueOutput rather than an ObjectOutput.
 */
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", default(bool))]
public class AsyncValueFunctionProxy_0049<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T1: unmanaged where T2: unmanaged where T4: unmanaged where T5: unmanaged where T7: unmanaged where TResult : unmanaged
{
    /// <summary>
    /// Input kinds track the constraints: unmanaged type parameters get ValueInput and
    /// unconstrained ones get ObjectInput.
    /// </summary>
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
    public global::ProtoFlux.Core.ValueInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
    public global::ProtoFlux.Core.ValueInput<T4> Arg4;
    public global::ProtoFlux.Core.ValueInput<T5> Arg5;
    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
    public global::ProtoFlux.Core.ValueInput<T7> Arg7;
    /// <summary>
    /// Readonly and created in the constructor with this node as owner. Its ValueOutput kind
    /// depends on TResult staying unmanaged.
    /// </summary>
    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

    public AsyncValueFunctionProxy_0049()
    {
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }

    protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        // All inputs are read before the delegate is entered.
        var arg0 = Arg0.Evaluate(context, default(T0)!);
        var arg1 = Arg1.Evaluate(context, default(T1)!);
        var arg2 = Arg2.Evaluate(context, default(T2)!);
        var arg3 = Arg3.Evaluate(context, default(T3)!);
        var arg4 = Arg4.Evaluate(context, default(T4)!);
        var arg5 = Arg5.Evaluate(context, default(T5)!);
        var arg6 = Arg6.Evaluate(context, default(T6)!);
        var arg7 = Arg7.Evaluate(context, default(T7)!);
        var output = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Only a successfully completed task reaches this write. A fault propagates out of the
        // await and Result is left unwritten.
        Result.Write(output, context);
    }
}
