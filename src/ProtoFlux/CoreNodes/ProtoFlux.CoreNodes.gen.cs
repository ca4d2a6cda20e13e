/*
 * Each class wraps a delegate of five arguments as a graph node. Each Execute override reads the
 * five inputs in argument order through one context, then calls the delegate handed to it. For
 * functions, it then writes the return value to Result in that same context. Type parameters
 * constrained to unmanaged travel through ValueInput or ValueOutput, and the rest through
 * ObjectInput or ObjectOutput, so each class fixes which argument slots carry values. Classes with
 * the same numeric suffix share one input layout and differ only in being sync or async, and in
 * having no result, a value result or an object result.
 */
using Elements.Core;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// This is a synchronous function whose first two arguments are unmanaged values. TResult is
/// unconstrained here, so any result type, unmanaged or not, is carried through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_001C<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged where T1 : unmanaged
{
    /// <summary>
    /// Arg0 and Arg1 are ValueInput because T0 and T1 are constrained to unmanaged, while Arg2
    /// through Arg4 may be any type and use ObjectInput.
    /// </summary>
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    /// <summary>
    /// Result is readonly, so it is created once in the constructor, bound to this node, and cannot
    /// be replaced afterwards.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
    {
        // All five inputs are evaluated before the call, in order from Arg0 to Arg4. No input is
        // skipped, even one the method ignores.
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        // If the delegate throws, the Write below is not reached and Result gets nothing from this
        // run.
        TResult val = method(arg0, arg1, arg2, arg3, arg4);
        // The write uses the same context the inputs were read from, which ties the output to this
        // evaluation.
        Result.Write(val, context);
    }

    /// <summary>
    /// The constructor's only work is creating Result with this node as its owner. The Arg fields
    /// have no initializer here.
    /// </summary>
    public SyncObjectFunctionProxy_001C()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// This variant is for asynchronous delegates returning a plain Task. It has no result, so
/// finishing the await is its whole effect.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_001C<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T0 : unmanaged where T1 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        // Awaiting means Execute completes only when the delegate's task does, and a faulted task
        // rethrows here.
        await method(arg0, arg1, arg2, arg3, arg4);
    }

    public AsyncMethodProxy_001C()
    {
    }
}

/// <summary>
/// This class has the same two leading value inputs, but TResult must also be unmanaged, so the
/// awaited result goes to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_001C<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public readonly ValueOutput<TResult> Result;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        // Result is written only after the task completes. A faulted or cancelled task throws at
        // the await and skips the Write.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(val, context);
    }

    public AsyncValueFunctionProxy_001C()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// This class has the same node name as the value-result async function. Here TResult is
/// unconstrained and goes through ObjectOutput instead.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_001C<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public readonly ObjectOutput<TResult> Result;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        // As in the other async functions, the value is written after the await, so the write
        // never happens for a task that fails.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(val, context);
    }

    public AsyncObjectFunctionProxy_001C()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// This is a synchronous method with no result where only T1 is unmanaged, so Arg1 is the single
/// ValueInput and Arg0 stays an ObjectInput.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_001D<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T1 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        // The delegate returns void, so nothing is written and the node's effect is whatever the
        // method itself does.
        method(arg0, arg1, arg2, arg3, arg4);
    }

    public SyncMethodProxy_001D()
    {
    }
}

/// <summary>
/// With T1 and TResult unmanaged, a Func&lt;string, int, object, object, object, float&gt; puts the
/// int in Arg1's ValueInput and the float result in a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_001D<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T1 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    /// <summary>
    /// Result is a ValueOutput here because TResult carries the unmanaged constraint.
    /// </summary>
    public readonly ValueOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        // The call happens only after all five inputs are read, and the result is written only if
        // the call returns normally.
        TResult val = method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(val, context);
    }

    public SyncValueFunctionProxy_001D()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// This class uses the same argument layout as the value-result class above, but TResult is
/// unconstrained, so the result goes to an ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_001D<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T1 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public readonly ObjectOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        TResult val = method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(val, context);
    }

    public SyncObjectFunctionProxy_001D()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// This async method with no result uses the layout where T1 is the value input and the other four
/// arguments are object inputs.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_001D<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T1 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        // The task is awaited and discarded. Any exception from it surfaces from this Execute.
        await method(arg0, arg1, arg2, arg3, arg4);
    }

    public AsyncMethodProxy_001D()
    {
    }
}

/// <summary>
/// This async function requires TResult to be unmanaged, so after the await it writes through a
/// ValueOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_001D<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T1 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public readonly ValueOutput<TResult> Result;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        // With TResult = int, an awaited 7 is written to the ValueOutput only once the task has
        // produced it.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(val, context);
    }

    public AsyncValueFunctionProxy_001D()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// This is the async form of the object-result function with the same layout, so an awaited result
/// of any type goes to ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_001D<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T1 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public readonly ObjectOutput<TResult> Result;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        TResult val = await method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(val, context);
    }

    public AsyncObjectFunctionProxy_001D()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// This synchronous method has only T0 unmanaged, so Arg0 is the single ValueInput and Arg1 through
/// Arg4 are ObjectInputs.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_001E<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T0 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        method(arg0, arg1, arg2, arg3, arg4);
    }

    public SyncMethodProxy_001E()
    {
    }
}

/// <summary>
/// With T0 and TResult unmanaged, a Func&lt;int, string, string, string, string, bool&gt; puts the
/// int in Arg0 and the bool result in a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_001E<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public readonly ValueOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        // The delegate runs synchronously inside Execute, so the value is available to write
        // immediately after it returns.
        TResult val = method(arg0, arg1, arg2, arg3, arg4);
        Result.Write(val, context);
    }

    public SyncValueFunctionProxy_001E()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// This is the object-result form of the layout with only T0 as a value. TResult is unconstrained.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_001E<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public readonly ObjectOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        TResult val = method(arg0, arg1, arg2, arg3, arg4);
        // As in every function proxy here, Result is written only when the call returns normally,
        // and in the same context the inputs came from.
        Result.Write(val, context);
    }

    public SyncObjectFunctionProxy_001E()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
