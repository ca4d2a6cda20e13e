/*
 * Defines async ProtoFlux proxy nodes for delegates whose first parameter is not constrained to
 * unmanaged. Each Execute reads Arg0 to Arg7 in order before its first await, then awaits the
 * delegate's task. The two function variants then write the awaited result to Result using the
 * context given to Execute. A value or object output is picked by whether TResult is constrained
 * to unmanaged.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Argument layout differs from the FenrefenEngine variants. Here argument 0 is an object input and
/// argument 1 is an unmanaged value input. Arguments 2 to 5 are objects, and 6 and 7 are values.
/// </summary>
[NodeName("Async Method Proxy")]
public class ObjectFirstAsyncMethodProxy<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
    where T1 : unmanaged
    where T6 : unmanaged
    where T7 : unmanaged
{
    /// <summary>
    /// T0 is unconstrained here, so Arg0 takes an ObjectInput; only T1, T6 and T7 carry the
    /// unmanaged constraint that ValueInput needs.
    /// </summary>
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    /// <summary>
    /// Reads all inputs synchronously before the first await, then awaits the delegate; there is no
    /// result to write.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        // var takes each input's own type, so arg0 is T0 and arg1 is T1, and each Evaluate call
        // gets default as its second argument.
        var arg0 = Arg0.Evaluate(context, default);
        var arg1 = Arg1.Evaluate(context, default);
        var arg2 = Arg2.Evaluate(context, default);
        var arg3 = Arg3.Evaluate(context, default);
        var arg4 = Arg4.Evaluate(context, default);
        var arg5 = Arg5.Evaluate(context, default);
        var arg6 = Arg6.Evaluate(context, default);
        var arg7 = Arg7.Evaluate(context, default);
        // If the delegate's task faults or is cancelled, awaiting it rethrows, and the task from
        // Execute ends the same way.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

/// <summary>
/// Value-result version, where TResult is constrained to unmanaged so the awaited result can go
/// through a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class ObjectFirstAsyncValueFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T1 : unmanaged
    where T6 : unmanaged
    where T7 : unmanaged
    where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    /// <summary>
    /// Assigned only in the constructor, with this node passed as its owner.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    public ObjectFirstAsyncValueFunctionProxy()
    {
        Result = new ValueOutput<TResult>(this);
    }

    /// <summary>
    /// Same input order as the method variant; the only extra step is writing the awaited value to
    /// Result.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context, default);
        var arg1 = Arg1.Evaluate(context, default);
        var arg2 = Arg2.Evaluate(context, default);
        var arg3 = Arg3.Evaluate(context, default);
        var arg4 = Arg4.Evaluate(context, default);
        var arg5 = Arg5.Evaluate(context, default);
        var arg6 = Arg6.Evaluate(context, default);
        var arg7 = Arg7.Evaluate(context, default);
        // The await unwraps Task<TResult>, so result has type TResult.
        var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Reached only when the task completes successfully; a fault or cancellation skips the
        // write.
        Result.Write(result, context);
    }
}

/// <summary>
/// Object-result version with no constraint on TResult, so the result goes through an ObjectOutput
/// and may be null.
/// </summary>
[NodeName("Async Function Proxy")]
public class ObjectFirstAsyncObjectFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
    where T1 : unmanaged
    where T6 : unmanaged
    where T7 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ValueInput<T7> Arg7;

    /// <summary>
    /// Readonly and set once in the constructor, like the value variant's Result.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;

    public ObjectFirstAsyncObjectFunctionProxy()
    {
        Result = new ObjectOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context, default);
        var arg1 = Arg1.Evaluate(context, default);
        var arg2 = Arg2.Evaluate(context, default);
        var arg3 = Arg3.Evaluate(context, default);
        var arg4 = Arg4.Evaluate(context, default);
        var arg5 = Arg5.Evaluate(context, default);
        var arg6 = Arg6.Evaluate(context, default);
        var arg7 = Arg7.Evaluate(context, default);
        // Same order as the value variant: await first, then write to Result in the context passed
        // to Execute.
        var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(result, context);
    }
}
