/*
 * Adapts three-argument delegates into flow nodes: each class reads its three inputs from the
 * execution context, calls the delegate the base proxy passes to Execute, and, for function
 * variants, writes the return value to a Result output. Each argument slot is a ValueInput when
 * its type parameter is constrained to unmanaged and an ObjectInput otherwise. The classes differ
 * only in which slots are value-typed, in sync versus Task-returning delegates, and in whether the
 * result goes to a ValueOutput (unmanaged TResult) or an ObjectOutput (any TResult). Inputs are
 * always evaluated in order Arg0, Arg1, Arg2 before the delegate runs, and Result is written only
 * after the delegate returns or its task completes.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous function proxy whose first two arguments are object inputs and whose third is a
/// value input; TResult must be unmanaged so the result fits a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0003<T0, T1, T2, TResult> : DataModelMethodProxy<Func<T0, T1, T2, TResult>> where T2 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    /// <summary>
    /// Value input because T2 is constrained to unmanaged, while Arg0 and Arg1 are unconstrained
    /// and so use object inputs.
    /// </summary>
    public ValueInput<T2> Arg2;

    public readonly ValueOutput<TResult> Result;

    /// <summary>
    /// Each input is evaluated exactly once, into locals, before the call, so the delegate sees one
    /// consistent snapshot. If the delegate throws, the Write below is never reached and Result
    /// keeps whatever it last held.
    /// </summary>
    protected override void Execute(Func<T0, T1, T2, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        TResult val4 = method(arg0, arg1, arg2);
        // Passed with in, so the value is handed over by readonly reference rather than as a
        // by-value parameter.
        Result.Write(in val4, context);
    }

    /// <summary>
    /// Result is readonly, so it can only be created here; passing this ties the output to this
    /// node instance.
    /// </summary>
    public SyncValueFunctionProxy_0003()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Same argument layout as the previous class, but TResult is unconstrained, so reference-type
/// results are allowed and go to an ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0003<T0, T1, T2, TResult> : DataModelMethodProxy<Func<T0, T1, T2, TResult>> where T2 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public readonly ObjectOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        TResult val4 = method(arg0, arg1, arg2);
        Result.Write(in val4, context);
    }

    public SyncObjectFunctionProxy_0003()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Async proxy for a Task-returning delegate with the object, object, value layout; it produces no
/// output, so its only effect is whatever the delegate does.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0003<T0, T1, T2> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task>> where T2 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    protected override async Task Execute(Func<T0, T1, T2, Task> method, FenrefenEngineContext context)
    {
        // C# evaluates the three arguments left to right before invoking the delegate, so all
        // inputs are read before the first await. A faulted or canceled task rethrows here to the
        // caller of Execute.
        await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context));
    }

    public AsyncMethodProxy_0003()
    {
    }
}
/// <summary>
/// Async function proxy with an unmanaged result; the result is written to a ValueOutput once the
/// task finishes.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0003<T0, T1, T2, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task<TResult>>> where T2 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, Task<TResult>> method, FenrefenEngineContext context)
    {
        TResult val = await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context));
        // The write runs in the continuation after the await, so Result stays unset until the task
        // completes. If the task faults, the write is skipped.
        Result.Write(in val, context);
    }

    public AsyncValueFunctionProxy_0003()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Async counterpart of the object-result proxy: the awaited result may be any type and goes to an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0003<T0, T1, T2, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task<TResult>>> where T2 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, Task<TResult>> method, FenrefenEngineContext context)
    {
        TResult val = await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context));
        Result.Write(in val, context);
    }

    public AsyncObjectFunctionProxy_0003()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Synchronous method proxy in which the first two arguments are value inputs and the third is an
/// object input; the Action returns nothing, so there is no Result.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0004<T0, T1, T2> : DataModelMethodProxy<Action<T0, T1, T2>> where T0 : unmanaged where T1 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    protected override void Execute(Action<T0, T1, T2> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        // No output is written, so any effect of this node comes only from the delegate itself.
        method(arg0, arg1, arg2);
    }

    public SyncMethodProxy_0004()
    {
    }
}
/// <summary>
/// Function variant of the value, value, object layout, with an unmanaged result sent to a
/// ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0004<T0, T1, T2, TResult> : DataModelMethodProxy<Func<T0, T1, T2, TResult>> where T0 : unmanaged where T1 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        // If this call throws, Result is not updated for this execution.
        TResult val4 = method(arg0, arg1, arg2);
        Result.Write(in val4, context);
    }

    public SyncValueFunctionProxy_0004()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Value, value, object layout with an unconstrained result, written to an ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0004<T0, T1, T2, TResult> : DataModelMethodProxy<Func<T0, T1, T2, TResult>> where T0 : unmanaged where T1 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public readonly ObjectOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        TResult val4 = method(arg0, arg1, arg2);
        Result.Write(in val4, context);
    }

    public SyncObjectFunctionProxy_0004()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Async method proxy for the value, value, object layout; it awaits the task and writes nothing.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0004<T0, T1, T2> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task>> where T0 : unmanaged where T1 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    protected override async Task Execute(Func<T0, T1, T2, Task> method, FenrefenEngineContext context)
    {
        // All three inputs are read before the delegate starts, so later changes to upstream
        // values during the await are not seen by this call.
        await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context));
    }

    public AsyncMethodProxy_0004()
    {
    }
}
/// <summary>
/// Async function proxy for the value, value, object layout with an unmanaged result.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0004<T0, T1, T2, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, Task<TResult>> method, FenrefenEngineContext context)
    {
        TResult val = await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context));
        // Runs only after the awaited task succeeds, so a faulted task leaves Result as it was.
        Result.Write(in val, context);
    }

    public AsyncValueFunctionProxy_0004()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Async function proxy for the value, value, object layout whose result may be any type.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0004<T0, T1, T2, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, Task<TResult>> method, FenrefenEngineContext context)
    {
        TResult val = await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context));
        Result.Write(in val, context);
    }

    public AsyncObjectFunctionProxy_0004()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Synchronous method proxy in which only the middle argument is a value input; the first and third
/// are object inputs.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0005<T0, T1, T2> : DataModelMethodProxy<Action<T0, T1, T2>> where T1 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    protected override void Execute(Action<T0, T1, T2> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        method(arg0, arg1, arg2);
    }

    public SyncMethodProxy_0005()
    {
    }
}
/// <summary>
/// Function variant of the object, value, object layout with an unmanaged result.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0005<T0, T1, T2, TResult> : DataModelMethodProxy<Func<T0, T1, T2, TResult>> where T1 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        TResult val4 = method(arg0, arg1, arg2);
        Result.Write(in val4, context);
    }

    public SyncValueFunctionProxy_0005()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Object, value, object layout with an unconstrained result sent to an ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0005<T0, T1, T2, TResult> : DataModelMethodProxy<Func<T0, T1, T2, TResult>> where T1 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public readonly ObjectOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        TResult val4 = method(arg0, arg1, arg2);
        Result.Write(in val4, context);
    }

    public SyncObjectFunctionProxy_0005()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Async method proxy for the object, value, object layout; completion of the task is its only
/// outcome.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0005<T0, T1, T2> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task>> where T1 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    protected override async Task Execute(Func<T0, T1, T2, Task> method, FenrefenEngineContext context)
    {
        await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context));
    }

    public AsyncMethodProxy_0005()
    {
    }
}
/// <summary>
/// Async function proxy for the object, value, object layout, writing an unmanaged result after the
/// await.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0005<T0, T1, T2, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task<TResult>>> where T1 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, Task<TResult>> method, FenrefenEngineContext context)
    {
        TResult val = await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context));
        Result.Write(in val, context);
    }

    public AsyncValueFunctionProxy_0005()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Async function proxy for the object, value, object layout whose result may be a reference type.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0005<T0, T1, T2, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, Task<TResult>>> where T1 : unmanaged
{
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, Task<TResult>> method, FenrefenEngineContext context)
    {
        // Inputs are evaluated when the delegate is invoked, and the result is written only after
        // the await resumes.
        TResult val = await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context));
        Result.Write(in val, context);
    }

    public AsyncObjectFunctionProxy_0005()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Synchronous method proxy in which only the first argument is a value input; the second and third
/// are object inputs.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0006<T0, T1, T2> : DataModelMethodProxy<Action<T0, T1, T2>> where T0 : unmanaged
{
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    protected override void Execute(Action<T0, T1, T2> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        // Arguments were captured above in slot order, so any side effects of evaluating the
        // inputs happen before the delegate runs.
        method(arg0, arg1, arg2);
    }

    public SyncMethodProxy_0006()
    {
    }
}
/// <summary>
/// Function variant of the value, object, object layout with an unmanaged result.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0006<T0, T1, T2, TResult> : DataModelMethodProxy<Func<T0, T1, T2, TResult>> where T0 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ObjectInput<T2> Arg2;

    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        // The delegate's return value goes to the ValueOutput only when the call completes without
        // throwing.
        TResult val4 = method(arg0, arg1, arg2);
        Result.Write(in val4, context);
    }

    public SyncValueFunctionProxy_0006()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
