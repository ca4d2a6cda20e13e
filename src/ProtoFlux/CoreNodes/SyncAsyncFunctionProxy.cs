/*
 * Two node classes wrap an asynchronous eight-argument delegate returning Task<TResult> and expose
 * its awaited result as an output port. The Value variant requires TResult to be unmanaged and
 * writes through a ValueOutput. The Object variant puts no constraint on TResult and writes
 * through an ObjectOutput, so TResult = int fits either variant while TResult = string fits only
 * the Object one. Both evaluate Arg0 to Arg7 from the context, await the delegate, then write the
 * result with that same context.
 */
using System;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0072<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;
    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ValueInput<T3> Arg3;
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
    public global::ProtoFlux.Core.ValueInput<T7> Arg7;
    /// <summary>
    /// Readonly, so it is assigned only in the constructor. The Arg fields, by contrast, are not
    /// assigned anywhere in this class.
    /// </summary>
    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

    public AsyncValueFunctionProxy_0072()
    {
        // The node passes itself to the output it owns.
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }

    protected override async System.Threading.Tasks.Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        // The eight Evaluate calls above all finish before the delegate starts, so every argument
        // is read before the first await.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Reached only after the task completes. If the delegate throws or its task faults, the
        // await rethrows and Result is not written.
        Result.Write(val, context);
    }
}

[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0072<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T7 : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;
    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
    public global::ProtoFlux.Core.ValueInput<T2> Arg2;
    public global::ProtoFlux.Core.ValueInput<T3> Arg3;
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
    public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
    public global::ProtoFlux.Core.ValueInput<T7> Arg7;
    /// <summary>
    /// ObjectOutput rather than ValueOutput, because TResult carries no unmanaged constraint in
    /// this class.
    /// </summary>
    public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

    public AsyncObjectFunctionProxy_0072()
    {
        Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
    }

    protected override async System.Threading.Tasks.Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Same ordering as the Value variant: the value is written with the context that supplied
        // the inputs, once the awaited task yields it.
        Result.Write(val, context);
    }
}
