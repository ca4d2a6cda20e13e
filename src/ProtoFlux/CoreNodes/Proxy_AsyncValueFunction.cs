/*
 * Counterparts of the object-result async function nodes for results of unmanaged type: TResult is
 * constrained to unmanaged and published through a ValueOutput instead of an ObjectOutput. Execute
 * reads the eight arguments in slot order, awaits the delegate passed in, and writes the awaited
 * value to Result in the current context. The 00FA class reads T0 and T2 through ValueInput; the
 * 00FB class reads only T2 that way.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00FA<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ObjectInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    /// <summary>
    /// Built once in the constructor and bound to this node; being readonly, the same output object
    /// serves every execution.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    public AsyncValueFunctionProxy_00FA()
    {
        Result = new ValueOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        // The inputs are read before the await, so changes made while the task runs do not reach
        // the arguments already passed.
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        T6 arg6 = Arg6.Evaluate(context, default(T6));
        T7 arg7 = Arg7.Evaluate(context, default(T7));
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Reached only when the task completes successfully; for example, a delegate whose task
        // yields 7 with TResult = int writes 7 here.
        Result.Write(in val, context);
    }
}

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00FB<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T2 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public ObjectInput<T4> Arg4;

    public ObjectInput<T5> Arg5;

    public ObjectInput<T6> Arg6;

    public ObjectInput<T7> Arg7;

    public readonly ValueOutput<TResult> Result;

    public AsyncValueFunctionProxy_00FB()
    {
        Result = new ValueOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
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
        Result.Write(in val, context);
    }
}
