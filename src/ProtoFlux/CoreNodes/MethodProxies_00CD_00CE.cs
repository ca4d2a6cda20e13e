/*
 * Each class here is a graph node that reads eight inputs, calls a delegate supplied through its
 * Execute override with them, and, for the function variants, writes what the delegate returns to
 * a Result output. Execute evaluates Arg0 to Arg7 in order against the same context, passing each
 * type's default as the second argument. It then makes one call, or one await for the async
 * classes, and writes the result only after that call returns. In the _00CD classes T1, T4 and T5
 * must be unmanaged, and in the _00CE classes T0, T4 and T5 must be. Those slots read through
 * ValueInput and the rest through ObjectInput. Result is a ValueOutput when TResult is unmanaged
 * and an ObjectOutput when it is unconstrained.
 */
#pragma warning disable CS0618
using System; 
using System.Threading.Tasks;
using Renderite.Shared;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
namespace FenrefenEngine.ProtoFlux.CoreNodes;
/// <summary>
/// Awaits a delegate that returns a bare Task, so this node has no output. Its Execute finishes
/// only once that task does, and a faulted task is rethrown out of Execute by the await.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00CD<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    /// <summary>
    /// Slots 1, 4 and 5 are ValueInput because T1, T4 and T5 are constrained to unmanaged, while
    /// the unconstrained slots use ObjectInput. Changing a slot's input kind needs the matching
    /// change to the class's where clauses.
    /// </summary>
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        // All eight inputs are read before the delegate runs, so the delegate gets a fixed set of
        // values and any evaluation side effects happen in slot order 0 to 7.
        var arg0 = Arg0.Evaluate(context, default(T0));
        var arg1 = Arg1.Evaluate(context, default(T1));
        var arg2 = Arg2.Evaluate(context, default(T2));
        var arg3 = Arg3.Evaluate(context, default(T3));
        var arg4 = Arg4.Evaluate(context, default(T4));
        var arg5 = Arg5.Evaluate(context, default(T5));
        var arg6 = Arg6.Evaluate(context, default(T6));
        var arg7 = Arg7.Evaluate(context, default(T7));
        // The await keeps this node's Execute pending until the called method's task completes.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Same eight inputs as the method proxy above, plus an unmanaged TResult, which is why its output
/// is a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00CD<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    /// <summary>
    /// Readonly and assigned in the constructor, so the output exists and is tied to this node
    /// before any Execute can write to it.
    /// </summary>
    public readonly ValueOutput<TResult> Result;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context, default(T0));
        var arg1 = Arg1.Evaluate(context, default(T1));
        var arg2 = Arg2.Evaluate(context, default(T2));
        var arg3 = Arg3.Evaluate(context, default(T3));
        var arg4 = Arg4.Evaluate(context, default(T4));
        var arg5 = Arg5.Evaluate(context, default(T5));
        var arg6 = Arg6.Evaluate(context, default(T6));
        var arg7 = Arg7.Evaluate(context, default(T7));
        // If the awaited task faults or is cancelled, the exception leaves Execute here and the
        // Write below is never reached.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // The write uses the same context the inputs were evaluated in, and it happens only after
        // the awaited result is in hand.
        Result.Write(val, context);
    }
    public AsyncValueFunctionProxy_00CD()
    {
        // Passing this binds the output to its owning node instance.
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Differs from the value variant only in leaving TResult unconstrained, so it can return reference
/// types and exposes an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00CD<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ObjectOutput<TResult> Result;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context, default(T0));
        var arg1 = Arg1.Evaluate(context, default(T1));
        var arg2 = Arg2.Evaluate(context, default(T2));
        var arg3 = Arg3.Evaluate(context, default(T3));
        var arg4 = Arg4.Evaluate(context, default(T4));
        var arg5 = Arg5.Evaluate(context, default(T5));
        var arg6 = Arg6.Evaluate(context, default(T6));
        var arg7 = Arg7.Evaluate(context, default(T7));
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value, context);
    }
    public AsyncObjectFunctionProxy_00CD()
    {
        // Created once per node, so Result is never null when Execute writes to it.
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Synchronous counterpart with the _00CE layout, where T0 rather than T1 is unmanaged. Arg0 is
/// therefore a ValueInput and Arg1 an ObjectInput, the reverse of the _00CD classes.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_00CE<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    /// <summary>
    /// Runs the delegate on the calling thread with no awaiting, so an exception from the delegate
    /// propagates directly to the caller of Execute.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context, default(T0));
        var arg1 = Arg1.Evaluate(context, default(T1));
        var arg2 = Arg2.Evaluate(context, default(T2));
        var arg3 = Arg3.Evaluate(context, default(T3));
        var arg4 = Arg4.Evaluate(context, default(T4));
        var arg5 = Arg5.Evaluate(context, default(T5));
        var arg6 = Arg6.Evaluate(context, default(T6));
        var arg7 = Arg7.Evaluate(context, default(T7));
        // Action returns nothing, so this node writes no output.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Synchronous function proxy with an unmanaged TResult; the delegate's return value goes straight
/// into a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_00CE<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ValueOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context, default(T0));
        var arg1 = Arg1.Evaluate(context, default(T1));
        var arg2 = Arg2.Evaluate(context, default(T2));
        var arg3 = Arg3.Evaluate(context, default(T3));
        var arg4 = Arg4.Evaluate(context, default(T4));
        var arg5 = Arg5.Evaluate(context, default(T5));
        var arg6 = Arg6.Evaluate(context, default(T6));
        var arg7 = Arg7.Evaluate(context, default(T7));
        // The value is written only if the delegate returns normally, so a throw leaves Result
        // unwritten by this call.
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value, context);
    }
    public SyncValueFunctionProxy_00CE()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Like the value function proxy above, but TResult is unconstrained, so the return value goes to
/// an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00CE<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ObjectOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context, default(T0));
        var arg1 = Arg1.Evaluate(context, default(T1));
        var arg2 = Arg2.Evaluate(context, default(T2));
        var arg3 = Arg3.Evaluate(context, default(T3));
        var arg4 = Arg4.Evaluate(context, default(T4));
        var arg5 = Arg5.Evaluate(context, default(T5));
        var arg6 = Arg6.Evaluate(context, default(T6));
        var arg7 = Arg7.Evaluate(context, default(T7));
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value, context);
    }
    /// <summary>
    /// Builds the output before use, as each function proxy's constructor does.
    /// </summary>
    public SyncObjectFunctionProxy_00CE()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Async method proxy with the _00CE layout, where T0, T4 and T5 are unmanaged. It has no output
/// and completes when the delegate's task does.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00CE<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context, default(T0));
        var arg1 = Arg1.Evaluate(context, default(T1));
        var arg2 = Arg2.Evaluate(context, default(T2));
        var arg3 = Arg3.Evaluate(context, default(T3));
        var arg4 = Arg4.Evaluate(context, default(T4));
        var arg5 = Arg5.Evaluate(context, default(T5));
        var arg6 = Arg6.Evaluate(context, default(T6));
        var arg7 = Arg7.Evaluate(context, default(T7));
        // Nothing follows the await, so completing the delegate's task is the only effect this
        // node adds after the call.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Async function proxy with the _00CE input layout and an unmanaged TResult written to a
/// ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00CE<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ValueOutput<TResult> Result;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context, default(T0));
        var arg1 = Arg1.Evaluate(context, default(T1));
        var arg2 = Arg2.Evaluate(context, default(T2));
        var arg3 = Arg3.Evaluate(context, default(T3));
        var arg4 = Arg4.Evaluate(context, default(T4));
        var arg5 = Arg5.Evaluate(context, default(T5));
        var arg6 = Arg6.Evaluate(context, default(T6));
        var arg7 = Arg7.Evaluate(context, default(T7));
        // The write below waits until the task finishes successfully, and a faulted or cancelled
        // task skips it.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(val, context);
    }
    public AsyncValueFunctionProxy_00CE()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Async function proxy with the _00CE input layout and an unconstrained TResult, so it can yield
/// reference types through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00CE<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ObjectOutput<TResult> Result;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        var arg0 = Arg0.Evaluate(context, default(T0));
        var arg1 = Arg1.Evaluate(context, default(T1));
        var arg2 = Arg2.Evaluate(context, default(T2));
        var arg3 = Arg3.Evaluate(context, default(T3));
        var arg4 = Arg4.Evaluate(context, default(T4));
        var arg5 = Arg5.Evaluate(context, default(T5));
        var arg6 = Arg6.Evaluate(context, default(T6));
        var arg7 = Arg7.Evaluate(context, default(T7));
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // The result is written after the await, and in the same context, so readers of Result see
        // it only once the asynchronous call has finished.
        Result.Write(value, context);
    }
    public AsyncObjectFunctionProxy_00CE()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
