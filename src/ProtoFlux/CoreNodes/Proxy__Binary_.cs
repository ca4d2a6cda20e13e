/*
 * Adapts C# delegates into graph nodes with four typed argument inputs. Each class's Execute reads
 * Arg0 through Arg3 in order from the given context and calls the supplied delegate. Function
 * variants then publish the return value on Result. Async variants await the returned task first
 * and derive from DataModelAsyncMethodProxy, while sync variants derive from DataModelMethodProxy.
 * Inputs and outputs whose type is constrained to unmanaged use ValueInput/ValueOutput, and the
 * rest use ObjectInput/ObjectOutput. In every class here, the numeric suffix read as binary has
 * bit i set exactly when Arg i is an object input; for example, 0005 is 0101, so Arg0 and Arg2 are
 * object inputs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;


/// <summary>
/// Suffix 0003 is binary 0011, so Arg0 and Arg1 are object inputs and Arg2 and Arg3 are value
/// inputs. TResult is unmanaged, so the awaited result goes to a value output.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0003<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
    /// <summary>
    /// Its type must match T0's constraint. T0 is unconstrained here, so it can only be an
    /// ObjectInput; making it a ValueInput would need a where T0 : unmanaged clause.
    /// </summary>
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

    public global::ProtoFlux.Core.ValueInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    /// <summary>
    /// Readonly and assigned only in the constructor, so this output object belongs to exactly one
    /// node instance for its whole life.
    /// </summary>
    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

    public AsyncValueFunctionProxy_0003()
    {
        // Passing this binds the output to its owning node. Without the constructor, Result would
        // stay null and Execute would throw on Write.
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
    {
        // All four inputs are read in declaration order before the delegate runs, even ones the
        // delegate ignores. The explicit cast gives each default argument the input's own type T.
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        // Execution suspends here until the task completes. If the task faults or is cancelled,
        // the exception rethrows from this await and Result is never written, so any earlier value
        // stays on the output.
        TResult result = await method(arg0, arg1, arg2, arg3);
        // Value outputs take the result by readonly reference via in, which avoids copying large
        // unmanaged structs.
        Result.Write(in result, context);
    }
}

/// <summary>
/// Same as the value variant but with TResult unconstrained. It therefore writes to an
/// ObjectOutput, which accepts reference types and non-unmanaged structs alike.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0003<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged
{
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

    public global::ProtoFlux.Core.ValueInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

    public AsyncObjectFunctionProxy_0003()
    {
        Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        TResult result = await method(arg0, arg1, arg2, arg3);
        // ObjectOutput.Write takes the result by value, not by in reference as the value variant
        // does. A null reference result is passed through unchanged.
        Result.Write(result, context);
    }
}

/// <summary>
/// Suffix 0004 is binary 0100, so only Arg2 is an object input. No value is returned, so this node
/// has no Result output, and any exception from the delegate propagates out of Execute.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0004<T0, T1, T2, T3> : DataModelMethodProxy<Action<T0, T1, T2, T3>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    protected override void Execute(Action<T0, T1, T2, T3> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        // Runs synchronously on the caller's thread. Changing the delegate type to return a Task
        // would require the async base class instead.
        method(arg0, arg1, arg2, arg3);
    }
}

/// <summary>
/// Synchronous counterpart of the async value function, with argument layout 0100. The result is
/// written immediately after the call returns.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0004<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

    public SyncValueFunctionProxy_0004()
    {
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }

    protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        // If the delegate throws, the next line never runs and Result keeps whatever it held
        // before.
        TResult result = method(arg0, arg1, arg2, arg3);
        Result.Write(in result, context);
    }
}

/// <summary>
/// Layout 0100 with an unconstrained TResult, so the return value is published through an
/// ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0004<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

    public SyncObjectFunctionProxy_0004()
    {
        Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
    }

    protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        TResult result = method(arg0, arg1, arg2, arg3);
        // Written only after a normal return from the delegate, in the same Execute call.
        Result.Write(result, context);
    }
}

/// <summary>
/// Layout 0100, with the delegate returning a plain Task. The node completes only when that task
/// does, and it writes no output.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0004<T0, T1, T2, T3> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    protected override async Task Execute(Func<T0, T1, T2, T3, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        // The awaited task carries no value, so nothing is written afterwards. A faulted task
        // surfaces its exception here.
        await method(arg0, arg1, arg2, arg3);
    }
}

/// <summary>
/// Layout 0100 with an awaited unmanaged result written by in reference to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0004<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

    public AsyncValueFunctionProxy_0004()
    {
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        TResult result = await method(arg0, arg1, arg2, arg3);
        Result.Write(in result, context);
    }
}

/// <summary>
/// Layout 0100 with an awaited unconstrained result written to an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0004<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

    public AsyncObjectFunctionProxy_0004()
    {
        Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        TResult result = await method(arg0, arg1, arg2, arg3);
        // Runs after the await resumes, so the write uses the same context instance that was
        // captured when Execute started.
        Result.Write(result, context);
    }
}

/// <summary>
/// Suffix 0005 is binary 0101, so Arg0 and Arg2 are object inputs and Arg1 and Arg3 are value
/// inputs. It returns nothing and exposes no Result.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0005<T0, T1, T2, T3> : DataModelMethodProxy<Action<T0, T1, T2, T3>> where T1 : unmanaged where T3 : unmanaged
{
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    protected override void Execute(Action<T0, T1, T2, T3> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        method(arg0, arg1, arg2, arg3);
    }
}

/// <summary>
/// Layout 0101 with a synchronous unmanaged return value sent to a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0005<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T1 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

    public SyncValueFunctionProxy_0005()
    {
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }

    protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        TResult result = method(arg0, arg1, arg2, arg3);
        // The in modifier matches the ValueOutput signature used by every value-returning variant
        // in this file.
        Result.Write(in result, context);
    }
}

/// <summary>
/// Layout 0101 with a synchronous unconstrained return value sent to an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0005<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T1 : unmanaged where T3 : unmanaged
{
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

    public SyncObjectFunctionProxy_0005()
    {
        Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
    }

    protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        TResult result = method(arg0, arg1, arg2, arg3);
        Result.Write(result, context);
    }
}

/// <summary>
/// Layout 0101 with an awaited Task and no output. The inputs are evaluated before the task is
/// started, not after it completes.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0005<T0, T1, T2, T3> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task>> where T1 : unmanaged where T3 : unmanaged
{
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    protected override async Task Execute(Func<T0, T1, T2, T3, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        await method(arg0, arg1, arg2, arg3);
    }
}

/// <summary>
/// Layout 0101 with an awaited unmanaged result sent to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0005<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

    public AsyncValueFunctionProxy_0005()
    {
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        TResult result = await method(arg0, arg1, arg2, arg3);
        // Only reached when the awaited task completes successfully.
        Result.Write(in result, context);
    }
}

/// <summary>
/// Layout 0101 with an awaited unconstrained result sent to an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0005<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged
{
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

    public AsyncObjectFunctionProxy_0005()
    {
        Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
    }

    protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        TResult result = await method(arg0, arg1, arg2, arg3);
        Result.Write(result, context);
    }
}

/// <summary>
/// Suffix 0006 is binary 0110, so Arg1 and Arg2 are object inputs and Arg0 and Arg3 are value
/// inputs. It is a synchronous void call with no Result.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0006<T0, T1, T2, T3> : DataModelMethodProxy<Action<T0, T1, T2, T3>> where T0 : unmanaged where T3 : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;

    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    protected override void Execute(Action<T0, T1, T2, T3> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        // Arguments reach the delegate positionally in the same order they were evaluated.
        // Reordering the Arg fields would change which port feeds which parameter.
        method(arg0, arg1, arg2, arg3);
    }
}
