/*
 * Runs an eight-argument Func as a node with a value output. Execute reads inputs 0 to 7 in order
 * against one context, calls the function synchronously, and writes the return value to Result.
 * Object inputs are at slots 1, 3 and 6 and value inputs at 0, 2, 4, 5 and 7. TResult is
 * constrained to unmanaged, which matches the ValueOutput.
 */
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", default(bool))]
public class SyncValueFunctionProxy_004A<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0: unmanaged where T2: unmanaged where T4: unmanaged where T5: unmanaged where T7: unmanaged where TResult : unmanaged
{
    /// <summary>
    /// A slot's input kind must agree with its constraint: unmanaged for ValueInput, unconstrained
    /// for ObjectInput.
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
    /// Readonly and built once with this node as owner. Its ValueOutput kind relies on TResult
    /// remaining unmanaged.
    /// </summary>
    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

    public SyncValueFunctionProxy_004A()
    {
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }

    protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        // Every argument is gathered in index order before the function runs.
        var arg0 = Arg0.Evaluate(context, default(T0)!);
        var arg1 = Arg1.Evaluate(context, default(T1)!);
        var arg2 = Arg2.Evaluate(context, default(T2)!);
        var arg3 = Arg3.Evaluate(context, default(T3)!);
        var arg4 = Arg4.Evaluate(context, default(T4)!);
        var arg5 = Arg5.Evaluate(context, default(T5)!);
        var arg6 = Arg6.Evaluate(context, default(T6)!);
        var arg7 = Arg7.Evaluate(context, default(T7)!);
        var output = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // This is written immediately after a normal return. An exception from the function skips
        // this write and leaves Execute.
        Result.Write(output, context);
    }
}
