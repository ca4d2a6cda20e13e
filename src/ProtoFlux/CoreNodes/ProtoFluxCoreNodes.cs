/*
 * Defines ProtoFlux nodes that each wrap a six-argument delegate. Each Execute reads Arg0 through
 * Arg5 in order from the context, calls the delegate it is given, and, in the function variants,
 * writes the return value to Result. Type parameters constrained to unmanaged are read through
 * ValueInput and the rest through ObjectInput. An unmanaged TResult is written through ValueOutput
 * and any other TResult through ObjectOutput. Synchronous variants derive from
 * DataModelMethodProxy with an Action or Func, asynchronous ones from DataModelAsyncMethodProxy
 * with a Func returning Task or Task<TResult> that Execute awaits. Classes with the same numeric
 * suffix share one value/object layout of the six arguments, and the warning suppressions set here
 * are restored at the end.
 */
#pragma warning disable 1591 // 警告：XML 注释中缺少对公共可见类型或成员的注释
#pragma warning disable 1573 // 警告：XML 注释中没有 <param> 标记用于参数(……)
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;
/// <summary>
/// Async function node in which only T2 and T4 are unmanaged and read through ValueInput, while T0,
/// T1, T3 and T5 are unconstrained and read through ObjectInput. TResult has no unmanaged
/// constraint, so the awaited value leaves through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_002B<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T2 : unmanaged where T4 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ValueInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public readonly ObjectOutput<TResult> Result;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        // The six inputs are evaluated one after another, Arg0 first, before the delegate runs,
        // each with default as the second argument. The null-forgiving ! only silences nullable
        // warnings: the value passed is still null for reference types and zero-filled for
        // unmanaged ones.
        T0 arg0 = Arg0.Evaluate(context, default!);
        T1 arg1 = Arg1.Evaluate(context, default!);
        T2 arg2 = Arg2.Evaluate(context, default!);
        T3 arg3 = Arg3.Evaluate(context, default!);
        T4 arg4 = Arg4.Evaluate(context, default!);
        T5 arg5 = Arg5.Evaluate(context, default!);
        // Result is written only after the returned task completes. If the delegate throws, or its
        // task faults or is cancelled, the exception leaves Execute through the await and Write is
        // never reached.
        TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(result, context);
    }
    /// <summary>
    /// Result is readonly, so it can only be created here. Each node instance gets its own new
    /// output object, built with this node passed to it.
    /// </summary>
    public AsyncObjectFunctionProxy_002B()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Void method node for the layout where T0, T1 and T4 are unmanaged value inputs and T2, T3 and T5
/// are object inputs. Nothing is written after the call, so the node has no Result, and any
/// exception from the delegate propagates out of Execute.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_002C<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default!);
        T1 arg1 = Arg1.Evaluate(context, default!);
        T2 arg2 = Arg2.Evaluate(context, default!);
        T3 arg3 = Arg3.Evaluate(context, default!);
        T4 arg4 = Arg4.Evaluate(context, default!);
        T5 arg5 = Arg5.Evaluate(context, default!);
        method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}
/// <summary>
/// Same argument layout as the void variant above, but the delegate returns a TResult constrained
/// to unmanaged, which is written through ValueOutput. It shares its display name with the next
/// class, so only the TResult constraint and output kind tell them apart.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_002C<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public readonly ValueOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default!);
        T1 arg1 = Arg1.Evaluate(context, default!);
        T2 arg2 = Arg2.Evaluate(context, default!);
        T3 arg3 = Arg3.Evaluate(context, default!);
        T4 arg4 = Arg4.Evaluate(context, default!);
        T5 arg5 = Arg5.Evaluate(context, default!);
        // Write follows the call directly within the same synchronous Execute. If the delegate
        // throws, Write is skipped.
        TResult fResult = method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(fResult, context);
    }
    public SyncValueFunctionProxy_002C()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Object-result counterpart of the class above: TResult is unconstrained here, so it may be a
/// reference type or any struct, and it is written through ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_002C<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public readonly ObjectOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default!);
        T1 arg1 = Arg1.Evaluate(context, default!);
        T2 arg2 = Arg2.Evaluate(context, default!);
        T3 arg3 = Arg3.Evaluate(context, default!);
        T4 arg4 = Arg4.Evaluate(context, default!);
        T5 arg5 = Arg5.Evaluate(context, default!);
        TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(result, context);
    }
    public SyncObjectFunctionProxy_002C()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Asynchronous void variant of the first three-value layout. The delegate returns a plain Task,
/// and Execute awaits it, so this node's own task finishes only after the delegate's work does; no
/// output is produced.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_002C<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default!);
        T1 arg1 = Arg1.Evaluate(context, default!);
        T2 arg2 = Arg2.Evaluate(context, default!);
        T3 arg3 = Arg3.Evaluate(context, default!);
        T4 arg4 = Arg4.Evaluate(context, default!);
        T5 arg5 = Arg5.Evaluate(context, default!);
        // If the delegate returns null instead of a Task, awaiting it throws a
        // NullReferenceException.
        await method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}
/// <summary>
/// Awaits a Task&lt;TResult&gt; whose TResult is unmanaged and stores the value in a ValueOutput.
/// All inputs are read before the await, so they reflect the context as it stood when Execute
/// started, not after the delegate's work.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_002C<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public readonly ValueOutput<TResult> Result;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default!);
        T1 arg1 = Arg1.Evaluate(context, default!);
        T2 arg2 = Arg2.Evaluate(context, default!);
        T3 arg3 = Arg3.Evaluate(context, default!);
        T4 arg4 = Arg4.Evaluate(context, default!);
        T5 arg5 = Arg5.Evaluate(context, default!);
        TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(result, context);
    }
    public AsyncValueFunctionProxy_002C()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Differs from the class above only in writing TResult through ObjectOutput, since TResult carries
/// no unmanaged constraint here.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_002C<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public readonly ObjectOutput<TResult> Result;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default!);
        T1 arg1 = Arg1.Evaluate(context, default!);
        T2 arg2 = Arg2.Evaluate(context, default!);
        T3 arg3 = Arg3.Evaluate(context, default!);
        T4 arg4 = Arg4.Evaluate(context, default!);
        T5 arg5 = Arg5.Evaluate(context, default!);
        TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        // Write receives the same context the inputs were read from; the async method keeps that
        // parameter across the await.
        Result.Write(result, context);
    }
    public AsyncObjectFunctionProxy_002C()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Second layout: only T1 and T4 are unmanaged and read through ValueInput, while T0, T2, T3 and T5
/// come from ObjectInput. This void variant produces no output.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_002D<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T1 : unmanaged where T4 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default!);
        T1 arg1 = Arg1.Evaluate(context, default!);
        T2 arg2 = Arg2.Evaluate(context, default!);
        T3 arg3 = Arg3.Evaluate(context, default!);
        T4 arg4 = Arg4.Evaluate(context, default!);
        T5 arg5 = Arg5.Evaluate(context, default!);
        method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}
/// <summary>
/// Synchronous value-returning variant of the second layout; TResult is constrained to unmanaged
/// and written through ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_002D<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public readonly ValueOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default!);
        T1 arg1 = Arg1.Evaluate(context, default!);
        T2 arg2 = Arg2.Evaluate(context, default!);
        T3 arg3 = Arg3.Evaluate(context, default!);
        T4 arg4 = Arg4.Evaluate(context, default!);
        T5 arg5 = Arg5.Evaluate(context, default!);
        TResult fResult = method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(fResult, context);
    }
    public SyncValueFunctionProxy_002D()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Synchronous object-returning variant of the second layout; TResult is unconstrained and goes to
/// ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_002D<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T4 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public readonly ObjectOutput<TResult> Result;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default!);
        T1 arg1 = Arg1.Evaluate(context, default!);
        T2 arg2 = Arg2.Evaluate(context, default!);
        T3 arg3 = Arg3.Evaluate(context, default!);
        T4 arg4 = Arg4.Evaluate(context, default!);
        T5 arg5 = Arg5.Evaluate(context, default!);
        TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(result, context);
    }
    public SyncObjectFunctionProxy_002D()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Async void variant of the second layout. The delegate type is a Func returning Task rather than
/// an Action, which is what lets Execute await the call.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_002D<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T1 : unmanaged where T4 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default!);
        T1 arg1 = Arg1.Evaluate(context, default!);
        T2 arg2 = Arg2.Evaluate(context, default!);
        T3 arg3 = Arg3.Evaluate(context, default!);
        T4 arg4 = Arg4.Evaluate(context, default!);
        T5 arg5 = Arg5.Evaluate(context, default!);
        await method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}
/// <summary>
/// Async value-returning variant of the second layout, pairing the awaited unmanaged TResult with a
/// ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_002D<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T1 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ObjectInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    public readonly ValueOutput<TResult> Result;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default!);
        T1 arg1 = Arg1.Evaluate(context, default!);
        T2 arg2 = Arg2.Evaluate(context, default!);
        T3 arg3 = Arg3.Evaluate(context, default!);
        T4 arg4 = Arg4.Evaluate(context, default!);
        T5 arg5 = Arg5.Evaluate(context, default!);
        // A cancelled or faulted task surfaces here as an exception, and Result.Write is not
        // reached.
        TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(result, context);
    }
    public AsyncValueFunctionProxy_002D()
    {
        // As in every function variant here, Result is created once per node in the constructor
        // and cannot be reassigned later, because the field is readonly.
        Result = new ValueOutput<TResult>(this);
    }
}
#pragma warning restore 1591 // 警告：XML 注释中缺少对公共可见类型或成员的注释
#pragma warning restore 1573 // 警告：XML 注释中没有 <param> 标记用于参数(……)
