/*
 * Wraps an eight-argument delegate that returns a Task as a graph node. Execute reads the eight
 * inputs in index order against one context, then calls the delegate and awaits it before
 * finishing. Slots 0, 3 and 6 are object inputs and the other five are value inputs.
 */
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", default(bool))]
public class AsyncMethodProxy_0049<T0, T1, T2, T3, T4, T5, T6, T7> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>> where T1: unmanaged where T2: unmanaged where T4: unmanaged where T5: unmanaged where T7: unmanaged
{
    /// <summary>
    /// Input kinds match the where clauses. Every ValueInput slot's type is constrained to
    /// unmanaged and every ObjectInput slot's type is not, so changing a slot's kind means changing
    /// its constraint too.
    /// </summary>
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
    public global::ProtoFlux.Core.ValueInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
    public global::ProtoFlux.Core.ValueInput<T4> Arg4;
    public global::ProtoFlux.Core.ValueInput<T5> Arg5;
    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
    public global::ProtoFlux.Core.ValueInput<T7> Arg7;

    protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        // All eight inputs are read before the delegate runs. The ! only silences nullable
        // warnings for reference-type defaults.
        var arg0 = Arg0.Evaluate(context, default(T0)!);
        var arg1 = Arg1.Evaluate(context, default(T1)!);
        var arg2 = Arg2.Evaluate(context, default(T2)!);
        var arg3 = Arg3.Evaluate(context, default(T3)!);
        var arg4 = Arg4.Evaluate(context, default(T4)!);
        var arg5 = Arg5.Evaluate(context, default(T5)!);
        var arg6 = Arg6.Evaluate(context, default(T6)!);
        var arg7 = Arg7.Evaluate(context, default(T7)!);
        // If the returned task faults, the exception is rethrown here and ends Execute.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
