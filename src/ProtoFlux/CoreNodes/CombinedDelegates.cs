/*
 * Wraps a six-argument delegate as a ProtoFlux node, so that node inputs feed the delegate's
 * parameters and, for functions, its return value feeds a node output. Each Execute override
 * receives the delegate and the context from its base class. It evaluates the six inputs in order
 * Arg0 to Arg5 and calls the delegate once. Function variants then write the return value to
 * Result, and async variants await the delegate's task before writing. The _0026 family reads T0,
 * T3 and T4 through value inputs, while _0027 reads only T3 and T4 that way. Unmanaged results go
 * to a ValueOutput and other results to an ObjectOutput.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;
/// <summary>
/// Synchronous action proxy with no output node. T0, T3 and T4 are read through ValueInput, which
/// is why each of them carries an unmanaged constraint here. T1, T2 and T5 are unconstrained and
/// read through ObjectInput.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0026<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    /// <summary>
    /// All six inputs are evaluated before the delegate is called, so the call sees one consistent
    /// set of arguments. default(T) is passed as Evaluate's second argument, which is zero or false
    /// for value inputs and null for object inputs.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        // The call is not wrapped in any try or catch, so an exception from the delegate
        // propagates straight out of Execute.
        method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}
/// <summary>
/// Same argument layout as SyncMethodProxy_0026, but the delegate returns a value. TResult is
/// constrained to unmanaged, which lets the result go to a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0026<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
    /// <summary>
    /// Readonly field that is assigned only in the constructor, so every instance has exactly one
    /// output bound to itself.
    /// </summary>
    public readonly ValueOutput<TResult> Result;
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        // The delegate runs synchronously, and the result is held locally until the write below.
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
        // Result is written only after the delegate returns normally. If the delegate throws, this
        // write is skipped.
        Result.Write(value, context);
    }
    /// <summary>
    /// Creates Result with this node as its owner. Execute writes through Result, so this
    /// construction must come first.
    /// </summary>
    public SyncValueFunctionProxy_0026()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Matches SyncValueFunctionProxy_0026 except that TResult has no constraint. Any result type,
/// including references, goes through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0026<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
    /// <summary>
    /// Object output because TResult may be a reference or managed type.
    /// </summary>
    public readonly ObjectOutput<TResult> Result;
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value, context);
    }
    public SyncObjectFunctionProxy_0026()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Async action proxy: the delegate returns a plain Task, and the base is DataModelAsyncMethodProxy
/// rather than DataModelMethodProxy.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0026<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    /// <summary>
    /// The async Execute returns a Task that completes when the delegate's task does, so callers
    /// can await the whole node run.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
    {
        // Every input is evaluated synchronously before the first await, so the arguments reflect
        // the context at the moment of the call, not at completion.
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        // A faulted or cancelled task from the delegate surfaces through the Task returned by
        // Execute.
        await method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}
/// <summary>
/// Async function proxy with an unmanaged TResult: it awaits Task&lt;TResult&gt; and stores the
/// result in a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0026<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
    public readonly ValueOutput<TResult> Result;
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    /// <summary>
    /// Argument evaluation, the delegate call, the await and the output write happen in that fixed
    /// order.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        // The await unwraps Task<TResult>. If the task faults, the exception is rethrown here and
        // the write below does not run.
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        // The write uses the same context object after the await, so the context must still be
        // valid when the task finishes.
        Result.Write(value, context);
    }
    public AsyncValueFunctionProxy_0026()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Async function proxy for an unconstrained TResult, which is written to an ObjectOutput after the
/// awaited task completes.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0026<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
    public readonly ObjectOutput<TResult> Result;
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        // The result becomes visible on Result only after the delegate's task completes
        // successfully.
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value, context);
    }
    public AsyncObjectFunctionProxy_0026()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// The _0027 family differs from _0026 only in T0, which is now unconstrained and read through an
/// ObjectInput. Only T3 and T4 stay value inputs with unmanaged constraints.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0027<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T3 : unmanaged where T4 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
    {
        // Arg0 is an object input here, so its fallback is null rather than a zeroed struct.
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}
/// <summary>
/// Synchronous function proxy with an unmanaged result, built on the _0027 input layout.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0027<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
    public readonly ValueOutput<TResult> Result;
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        // The result is computed from all six evaluated arguments, and the write below happens
        // only if the call returns.
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value, context);
    }
    public SyncValueFunctionProxy_0027()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Synchronous function proxy with an unconstrained result, which is sent to an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0027<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T3 : unmanaged where T4 : unmanaged
{
    public readonly ObjectOutput<TResult> Result;
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value, context);
    }
    /// <summary>
    /// Binds Result to this node. Execute needs Result to be non-null.
    /// </summary>
    public SyncObjectFunctionProxy_0027()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// Async action proxy using the _0027 layout. It produces no output, only the awaited side effect.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0027<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T3 : unmanaged where T4 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        // Execute's returned Task completes once the delegate's task completes.
        await method(arg0, arg1, arg2, arg3, arg4, arg5);
    }
}
/// <summary>
/// Async function proxy with an unmanaged result and the _0027 inputs.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0027<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
    public readonly ValueOutput<TResult> Result;
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        // Awaiting here means an exception from the task propagates, and Result is left unwritten
        // for this run.
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        Result.Write(value, context);
    }
    public AsyncValueFunctionProxy_0027()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Async function proxy with an unconstrained result and the _0027 inputs, which writes to an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0027<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T3 : unmanaged where T4 : unmanaged
{
    public readonly ObjectOutput<TResult> Result;
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ObjectInput<T5> Arg5;
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, default(T0));
        T1 arg1 = Arg1.Evaluate(context, default(T1));
        T2 arg2 = Arg2.Evaluate(context, default(T2));
        T3 arg3 = Arg3.Evaluate(context, default(T3));
        T4 arg4 = Arg4.Evaluate(context, default(T4));
        T5 arg5 = Arg5.Evaluate(context, default(T5));
        // All inputs were read before this await, so changes to their sources during the wait do
        // not affect the call.
        TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5);
        // This write runs after the task resumes and uses the context passed into Execute.
        Result.Write(value, context);
    }
    public AsyncObjectFunctionProxy_0027()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}
