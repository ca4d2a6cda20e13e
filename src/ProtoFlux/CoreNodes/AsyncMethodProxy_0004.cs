/*
 * Wraps synchronous six-argument delegates as graph nodes: one form takes an Action with no
 * result, and the other takes a Func whose unmanaged result goes to a ValueOutput. The
 * object-typed slot here is Arg2, since T2 is the only parameter without an unmanaged constraint.
 * Execute has no await; it evaluates the inputs in order, calls the delegate directly and, for the
 * function form, writes the return value.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0004<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
    {
        method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context));
    }
}
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0004<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T3 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where TResult : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public ValueInput<T3> Arg3;

    public ValueInput<T4> Arg4;

    public ValueInput<T5> Arg5;

    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        // The result is written with the same context used to evaluate the inputs, and an
        // exception from the delegate skips the write.
        Result.Write(method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context)), context);
    }

    public SyncValueFunctionProxy_0004()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
