/*
 * Wraps a seven-argument delegate as a graph node. Each class evaluates its seven inputs against
 * the context in order Arg0 to Arg6, passes them to the delegate the base class supplies, and,
 * when the delegate returns a value, writes it to Result on that same context. Type parameters
 * constrained to unmanaged are read through ValueInput, and the rest through ObjectInput. The same
 * split chooses ValueOutput or ObjectOutput for the result. Classes ending in _0024 read Arg0 as a
 * value input, while those ending in _0025 read it as an object input; the other six slots match
 * across both groups. Async variants await the delegate before writing, so Result is written only
 * after the task completes.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine;

#pragma warning disable 1591
namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous function node whose TResult is unconstrained, so the result goes through an
/// ObjectOutput; T2 and T5 are also unconstrained and are read as objects.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0024<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
    /// <summary>
    /// Each input's wrapper follows its type parameter's constraint. For example, with T0 = int and
    /// T2 = string, Arg0 is a ValueInput&lt;int&gt; and Arg2 is an ObjectInput&lt;string&gt;.
    /// Changing a where clause requires changing the matching field's wrapper.
    /// </summary>
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    /// <summary>
    /// Readonly, and assigned only in the constructor, which passes this node as the output's
    /// owner.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
    {
        // All seven inputs are evaluated in field order before the call, so if any evaluation
        // throws, the delegate never runs and nothing is written.
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // If the delegate throws, the exception leaves Execute before Result.Write, so no result
        // is written for this call.
        TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // Written on the same context the inputs were evaluated from.
        Result.Write(result, context);
    }
    public SyncObjectFunctionProxy_0024()
    {
        // The output is created with this node as its owner; because the field is readonly, it
        // cannot be replaced after construction.
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Asynchronous method node: it awaits the Task the delegate returns and has no Result output, so
/// it produces no value.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0024<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    /// <summary>
    /// Inputs are read synchronously before the first await, so the arguments are fixed from the
    /// context as it is when Execute starts, not when the task finishes.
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
        // If the returned task faults, awaiting it rethrows the exception to whoever awaits
        // Execute.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}
/// <summary>
/// Takes the same inputs as the async method node, but the delegate yields Task&lt;TResult&gt; with
/// TResult unmanaged, so the awaited value goes to a ValueOutput. It shares the node name "Async
/// Function Proxy" with the next class; the two differ only in the TResult constraint and the
/// output wrapper.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0024<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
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
        // The write waits on the await, so nothing reaches Result until the task completes, and a
        // faulted task skips the write entirely.
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(value, context);
    }
    public AsyncValueFunctionProxy_0024()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Object-result counterpart of the previous class: TResult is unconstrained, so the awaited value
/// is written through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0024<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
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
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(value, context);
    }
    public AsyncObjectFunctionProxy_0024()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// First class of the _0025 layout: T0 is unconstrained and read through ObjectInput, while T1, T3,
/// T4 and T6 stay value inputs. The delegate is an Action, so the node only invokes it and writes
/// nothing.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0025<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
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
/// Synchronous function with an unmanaged TResult, hence the ValueOutput; otherwise it uses the
/// same input layout as the method node above.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0025<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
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
        // Evaluation order and failure behaviour match the _0024 function node: all inputs are
        // evaluated first, then the delegate is called, then the result is written.
        TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(result, context);
    }
    public SyncValueFunctionProxy_0025()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Same as the previous class, except TResult is unconstrained and the result is written through an
/// ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0025<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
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
        TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(result, context);
    }
    public SyncObjectFunctionProxy_0025()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Async method node of the _0025 layout; it awaits the Task and writes no output.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0025<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}
/// <summary>
/// Async value-function node of the _0025 layout; TResult must be unmanaged so the awaited value
/// fits a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0025<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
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
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(value, context);
    }
    public AsyncValueFunctionProxy_0025()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Async object-function node of the _0025 layout, with an unconstrained TResult written through an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0025<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ValueInput<T6> Arg6;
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
        // As in the other async nodes, the arguments were fixed before this await, and the write
        // below runs only if the task completes without faulting.
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(value, context);
    }
    public AsyncObjectFunctionProxy_0025()
    {
        // Assigned once here, since the field is readonly, with this node as the output's owner.
        Result = new ObjectOutput<TResult>(this);
    }
}
