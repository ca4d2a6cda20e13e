/*
 * Wraps a seven-argument delegate as a graph node. Each class declares one input per parameter.
 * Its Execute override reads every input from the given context in index order, calls the
 * delegate, and, in the function variants, writes the return value to a Result output. The
 * delegate and context come from the DataModelMethodProxy or DataModelAsyncMethodProxy base. Each
 * parameter constrained to unmanaged uses ValueInput and every other parameter uses ObjectInput,
 * and Result follows the same rule. The classes therefore differ only in that per-slot choice and
 * in sync versus awaited calls.
 */
using FenrefenEngine.UIX;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using SkyFrost.Base;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Slots 0 to 3 and 5 are unmanaged value inputs, while slots 4 and 6 are object inputs. Changing a
/// constraint means changing the matching input type too, to keep the pairing this file follows.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0050<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T5 : unmanaged
{
    /// <summary>
    /// Field order Arg0 to Arg6 matches the delegate's parameter order, and each field feeds the
    /// parameter with the same index.
    /// </summary>
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;

    /// <summary>
    /// Every argument is read before the call, so an input that throws while evaluating stops the
    /// delegate from being invoked at all.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // The returned task is awaited, so Execute completes only when the method's task does, and
        // an exception from that task surfaces from Execute.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}

/// <summary>
/// Shares its display name with the object variant below. This one constrains TResult to unmanaged
/// and so writes through a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0050<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T5 : unmanaged
    where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    /// <summary>
    /// Readonly and created in the constructor with this node as owner, so the output exists before
    /// any Execute call.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // The result is captured only after the await completes. If the task faults, the write
        // below never happens.
        TResult value8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // The value goes into the same context the inputs were read from.
        Result.Write(value8, context);
    }

    /// <summary>
    /// Result is readonly, so this constructor is the only place it can be assigned.
    /// </summary>
    public AsyncValueFunctionProxy_0050()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Same input layout as the value variant above, but TResult has no unmanaged constraint, so the
/// return value goes through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0050<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T5 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    /// <summary>
    /// Owned by this node through the constructor argument, matching the value variant's setup.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // Whatever the task yields is passed straight to Write with no check in between.
        TResult value8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(value8, context);
    }

    public AsyncObjectFunctionProxy_0050()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Synchronous counterpart of the async method proxy above, with the same seven-slot layout. It
/// takes an Action and invokes it directly instead of awaiting a task.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0050<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T5 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;

    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // No return value exists, so this node has no Result output. An exception from the action
        // leaves Execute directly.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}

/// <summary>
/// Same layout as the sync method proxy, with an unmanaged TResult written to a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0050<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T5 : unmanaged
    where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // The call must return before Result is written, so a throw here means no write happens.
        TResult value8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(value8, context);
    }

    public SyncValueFunctionProxy_0050()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Object-returning counterpart of the function proxy above. TResult is unconstrained and goes to
/// an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0050<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged
    where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T5 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    /// <summary>
    /// Created in the constructor with this node passed as owner, like every other Result in this
    /// file.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        TResult value8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(value8, context);
    }

    public SyncObjectFunctionProxy_0050()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Here slots 0 to 3 and 6 are object inputs, and only slots 4 and 5 are unmanaged value inputs.
/// For the first four slots this is the reverse of the 0050 layout.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_004F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T4 : unmanaged
    where T5 : unmanaged
    where TResult : unmanaged
{
    /// <summary>
    /// These parameters are unconstrained, so they may be reference or struct types. ObjectInput is
    /// used for every slot without the unmanaged constraint.
    /// </summary>
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    /// <summary>
    /// Slots 4 and 5 carry the only unmanaged argument constraints in this class.
    /// </summary>
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // Awaited before the write, as in the other async function proxies.
        TResult value8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(value8, context);
    }

    public AsyncValueFunctionProxy_004F()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Shares the 004F input layout and differs from the class above only in the unconstrained TResult
/// and its ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_004F<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T4 : unmanaged
    where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        TResult value8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(value8, context);
    }

    public AsyncObjectFunctionProxy_004F()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Only slot 0 differs from the 0050 method proxy: here it is an object input, while slots 1 to 3
/// and 5 stay unmanaged value inputs.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0051<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T5 : unmanaged
{
    /// <summary>
    /// The first parameter is unconstrained, so it is read through ObjectInput.
    /// </summary>
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;

    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}

/// <summary>
/// Value-returning counterpart of the method proxy above. It has the same per-slot layout, with
/// TResult constrained to unmanaged.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0051<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged
    where T2 : unmanaged
    where T3 : unmanaged
    where T5 : unmanaged
    where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // The inputs are evaluated first, in index order, and then the function runs once per
        // Execute call.
        TResult value8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(value8, context);
    }

    /// <summary>
    /// The Arg fields are not assigned here; only Result is created in the constructor, with this
    /// node as its owner.
    /// </summary>
    public SyncValueFunctionProxy_0051()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
