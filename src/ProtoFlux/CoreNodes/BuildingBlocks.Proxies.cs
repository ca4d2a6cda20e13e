/*
 * Wraps six-argument delegates as graph nodes that read each argument from an input slot, call the
 * delegate and, for functions, publish the return value. Each class pairs an input kind with each
 * type parameter: unmanaged parameters are read through ValueInput and the rest through
 * ObjectInput, and an unmanaged result goes to a ValueOutput while any other result goes to an
 * ObjectOutput. The synchronous variants derive from DataModelMethodProxy and call the delegate
 * directly. The async variants derive from DataModelAsyncMethodProxy and await the returned task.
 * In every Execute, all six inputs are evaluated against the same context before the delegate
 * runs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// In this class Arg0 through Arg3 are object inputs and Arg4 and Arg5 are value inputs, matching
/// the unmanaged constraints on T4 and T5 only.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_000F<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T4: unmanaged where T5: unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    /// <summary>
    /// The six arguments are read in order from Arg0 to Arg5 and then passed to the delegate, so an
    /// input whose evaluation has side effects runs before the call.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // The node's task completes only when the delegate's task does, and any exception from
        // that task surfaces through this await.
        await method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}

/// <summary>
/// This is the same input layout as the async method proxy above, but the delegate returns a Task
/// of an unmanaged TResult, which is stored through a value output.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_000F<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T4: unmanaged where T5: unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    /// <summary>
    /// The output is readonly and is bound to this node in the constructor, so every execution
    /// writes into the same output object.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    public AsyncValueFunctionProxy_000F()
    {
        // Passing this ties the output to its owning node, which is why the output is created here
        // rather than as a field initializer.
        Result = new ValueOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // If the awaited task faults, the exception propagates from here and the Write below is
        // skipped, so Result keeps whatever it last held.
        TResult val7 = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(val7, context);
    }
}

/// <summary>
/// This variant covers a result type without the unmanaged constraint, so the value goes to an
/// ObjectOutput, while the argument inputs stay as in the other variants with this suffix.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_000F<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T4: unmanaged where T5: unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    /// <summary>
    /// The output is created once per node in the constructor and rewritten on each successful
    /// execution.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;

    public AsyncObjectFunctionProxy_000F()
    {
        Result = new ObjectOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        TResult val7 = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(val7, context);
    }
}

/// <summary>
/// The input kinds differ from the classes above: Arg0 to Arg3 and Arg5 are value inputs and only
/// Arg4 is an object input, following the constraints on T0 to T3 and T5.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0010<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T0: unmanaged where T1: unmanaged where T2: unmanaged where T3: unmanaged where T5: unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    /// <summary>
    /// This is the synchronous path, so the delegate runs on the caller's thread inside this call
    /// with no task involved.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // A method proxy has no output, so the only effect of execution is whatever the delegate
        // itself does.
        method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}

/// <summary>
/// This is the synchronous function form of the layout above, with an unmanaged TResult written to
/// a value output.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0010<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0: unmanaged where T1: unmanaged where T2: unmanaged where T3: unmanaged where T5: unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public readonly ValueOutput<TResult> Result;

    public SyncValueFunctionProxy_0010()
    {
        Result = new ValueOutput<TResult>(this);
    }

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // The return value is written with the same context that was used to read the inputs. If
        // the delegate throws, nothing is written.
        TResult val7 = method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(val7, context);
    }
}

/// <summary>
/// This class is identical to the class above except that TResult has no unmanaged constraint and
/// so goes through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0010<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0: unmanaged where T1: unmanaged where T2: unmanaged where T3: unmanaged where T5: unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public readonly ObjectOutput<TResult> Result;

    public SyncObjectFunctionProxy_0010()
    {
        Result = new ObjectOutput<TResult>(this);
    }

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        TResult val7 = method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(val7, context);
    }
}

/// <summary>
/// This is the async counterpart of the synchronous method proxy with the same suffix, using the
/// same mix of five value inputs and one object input.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0010<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0: unmanaged where T1: unmanaged where T2: unmanaged where T3: unmanaged where T5: unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    /// <summary>
    /// The arguments are evaluated before the first await, so they all reflect the context state at
    /// the moment execution starts.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        await method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}

/// <summary>
/// This is the async function with value inputs everywhere except Arg4, returning an unmanaged
/// result.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0010<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0: unmanaged where T1: unmanaged where T2: unmanaged where T3: unmanaged where T5: unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public readonly ValueOutput<TResult> Result;

    public AsyncValueFunctionProxy_0010()
    {
        Result = new ValueOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // The result is written only after the task finishes, so readers of Result see the new
        // value only once this method's task has completed.
        TResult val7 = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(val7, context);
    }
}

/// <summary>
/// This is the async function returning a non-unmanaged result through an ObjectOutput, with the
/// same argument layout as the two classes above.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0010<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0: unmanaged where T1: unmanaged where T2: unmanaged where T3: unmanaged where T5: unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public readonly ObjectOutput<TResult> Result;

    public AsyncObjectFunctionProxy_0010()
    {
        Result = new ObjectOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        TResult val7 = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(val7, context);
    }
}

/// <summary>
/// Here Arg0 and Arg4 are object inputs and the other four are value inputs, since T0 and T4 are
/// the only unconstrained argument types.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0011<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T1: unmanaged where T2: unmanaged where T3: unmanaged where T5: unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    /// <summary>
    /// As in the other synchronous method proxies, the inputs are evaluated in order from Arg0 to
    /// Arg5 before the single delegate call.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}

/// <summary>
/// This is the synchronous function form of the layout above, with both Arg0 and Arg4 as object
/// inputs and an unmanaged TResult.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0011<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T1: unmanaged where T2: unmanaged where T3: unmanaged where T5: unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public readonly ValueOutput<TResult> Result;

    public SyncValueFunctionProxy_0011()
    {
        Result = new ValueOutput<TResult>(this);
    }

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        // The delegate's return value is stored in a local and then written, so a throw from the
        // delegate leaves the output untouched.
        TResult val7 = method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(val7, context);
    }
}
