/*
 * Eight-argument proxy nodes that let a node graph call a delegate: each class reads its eight
 * arguments from its inputs, invokes the delegate, and the function forms write the returned value
 * to their Result output. A type parameter with the unmanaged constraint is read through a
 * ValueInput, and the others through an ObjectInput; the same split decides whether Result is a
 * ValueOutput or an ObjectOutput. The _00F4 classes take T0, T1 and T3 as value inputs, while the
 * _00F5 classes take only T1 and T3 that way and read T0 as an object. Each group has method,
 * value-function and object-function forms. The async forms await the delegate's Task, and the
 * _00F5 group adds synchronous forms built on DataModelMethodProxy.
 */
using Elements.Core;
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine;
namespace FenrefenEngine.ProtoFlux.CoreNodes;
/// <summary>
/// Wraps a Task-returning delegate with no result, so the node's only effect is whatever the
/// awaited delegate does; nothing is written back to the context.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00F4<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged
                                                                                                                                             where T1 : unmanaged
                                                                                                                                             where T3 : unmanaged
{
    /// <summary>
    /// ValueInput is used exactly for the unmanaged type parameters T0, T1 and T3, and the other
    /// five arguments go through ObjectInput, so a change to a where clause has to be mirrored in
    /// the matching field type.
    /// </summary>
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    /// <summary>
    /// All eight inputs are evaluated against the same context, in argument order, before the
    /// delegate runs, so every argument reflects the graph state at call time rather than after the
    /// await resumes.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // Awaiting the task means an exception from the delegate, or an OperationCanceledException
        // from a cancelled task, is rethrown out of Execute instead of being lost.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Same input layout as AsyncMethodProxy_00F4, but the delegate's task yields a TResult; since
/// TResult is unmanaged, the result is exposed as a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00F4<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged
                                                                                                                                                                      where T1 : unmanaged
                                                                                                                                                                      where T3 : unmanaged
                                                                                                                                                                      where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    /// <summary>
    /// Readonly and assigned only in the constructor, so every Execute call writes to the same
    /// output instance for the node's whole life.
    /// </summary>
    public readonly ValueOutput<TResult> Result;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // Result is written only after the task completes; if the delegate throws or the task
        // faults, the await rethrows and Result.Write is skipped, so nothing is written for this
        // call.
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value, context);
    }
    public AsyncValueFunctionProxy_00F4()
    {
        // The node passes itself to the output's constructor, which is why Result is created here
        // rather than in a field initializer, where this is not available.
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Counterpart of AsyncValueFunctionProxy_00F4 for a TResult without the unmanaged constraint, such
/// as a reference type, so the result goes through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00F4<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged
                                                                                                                                                                       where T1 : unmanaged
                                                                                                                                                                       where T3 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ObjectOutput<TResult> Result;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // For example, if the delegate's task completes with a string, that string is written to
        // Result in the same context that was used to read the arguments.
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value, context);
    }
    public AsyncObjectFunctionProxy_00F4()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Synchronous form of the _00F5 layout: the delegate is an Action, so Execute runs it inline and
/// returns nothing, with T0 read as an object rather than a value.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_00F5<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged
                                                                                                                                     where T3 : unmanaged
{
    /// <summary>
    /// Unlike the _00F4 classes, Arg0 is an ObjectInput because T0 has no unmanaged constraint;
    /// only T1 and T3 are value inputs in this group.
    /// </summary>
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    /// <summary>
    /// Arguments are evaluated left to right before the call, so each input's evaluation finishes
    /// before any later argument is read and before the delegate is invoked.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Synchronous function proxy for an unmanaged TResult: the return value is written straight to a
/// ValueOutput as soon as the call returns.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_00F5<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged
                                                                                                                                                               where T3 : unmanaged
                                                                                                                                                               where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ValueOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // If the delegate throws, the exception leaves Execute before Result.Write, so no value is
        // written for this call.
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value, context);
    }
    public SyncValueFunctionProxy_00F5()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Synchronous function proxy whose TResult is unconstrained, so its result uses an ObjectOutput;
/// otherwise it matches SyncValueFunctionProxy_00F5.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00F5<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged
                                                                                                                                                        where T3 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ObjectOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // The returned value, including null for a reference TResult, is handed to Result.Write as
        // it is.
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value, context);
    }
    public SyncObjectFunctionProxy_00F5()
    {
        // Created in the constructor because the output is given a reference to this node, which a
        // field initializer cannot supply.
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Async method proxy with the _00F5 input layout; it differs from AsyncMethodProxy_00F4 only in
/// reading Arg0 through an ObjectInput.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00F5<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T1 : unmanaged
                                                                                                                                             where T3 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    /// <summary>
    /// An async method runs synchronously up to its first incomplete await, so all eight arguments
    /// are captured before control returns to the caller of Execute.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Async value-function form of the _00F5 layout; TResult is constrained to unmanaged so the
/// awaited result can be exposed through a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00F5<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged
                                                                                                                                                                      where T3 : unmanaged
                                                                                                                                                                      where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ValueOutput<TResult> Result;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // Whenever the await resumes, the write uses the same context parameter that supplied the
        // arguments, so the result goes to the context the call was made for.
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value, context);
    }
    public AsyncValueFunctionProxy_00F5()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Async object-function form of the _00F5 layout, for a TResult without the unmanaged bound, so
/// the result goes through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00F5<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged
                                                                                                                                                                       where T3 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ObjectInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ObjectOutput<TResult> Result;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        T7 arg7 = Arg7.Evaluate(context);
        // The awaited value, including null for a reference TResult, is passed to Result.Write as
        // it is; a faulted task skips the write entirely.
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(value, context);
    }
    public AsyncObjectFunctionProxy_00F5()
    {
        // Assigned here, once, so the readonly field always refers to the single output this node
        // writes its results to.
        Result = new ObjectOutput<TResult>(this);
    }
}
