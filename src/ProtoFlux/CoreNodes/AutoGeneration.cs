/*
 * Nodes that let a graph call a seven-argument delegate: each class declares one input per
 * delegate parameter and, for functions, one output for the return value. An unmanaged-constrained
 * type parameter is always read through a ValueInput and any other through an ObjectInput, while
 * an unmanaged TResult gets a ValueOutput and an unconstrained one an ObjectOutput. The classes
 * differ only in which parameters are unmanaged, in whether the delegate is synchronous or returns
 * a Task, and in whether it yields a result. Each Execute evaluates every input against the given
 * context before invoking the delegate that the base class passes in, and writes any result to the
 * same context afterwards.
 */
#pragma warning disable
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#nullable enable

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Async function node whose second, fourth, fifth and sixth parameters and whose result are
/// unmanaged. The result therefore travels through a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0045<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
	where T1 : unmanaged
	where T3 : unmanaged
	where T4 : unmanaged
	where T5 : unmanaged
	where TResult : unmanaged
{
    /// <summary>
    /// Input kinds mirror the constraints above: T0, T2 and T6 have no constraint and use
    /// ObjectInput, while T1, T3, T4 and T5 use ValueInput. Changing a constraint means changing
    /// the matching field too.
    /// </summary>
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
    /// <summary>
    /// Readonly, so it can only be assigned in the constructor below, which binds it to this node.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    /// <summary>
    /// Reads Arg0 through Arg6 strictly in declaration order, so any side effects of evaluation
    /// happen in that order and finish before the delegate runs.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // Execution resumes here only once the returned task completes. If the task faults or is
        // cancelled, the exception propagates and the write below is skipped, leaving Result
        // unwritten for this context.
        TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // The value is written to the context that was passed in, not to a field, so each context
        // sees its own result.
        Result.Write(result, context);
    }

    /// <summary>
    /// Passing this ties the output to its owning node; the field cannot be set anywhere else.
    /// </summary>
    public AsyncValueFunctionProxy_0045()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Same parameter layout as the value variant above, but TResult has no constraint, so the result
/// is written through an ObjectOutput. Reference results, including null, are possible here.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0045<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
	where T1 : unmanaged
	where T3 : unmanaged
	where T4 : unmanaged
	where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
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
        TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(result, context);
    }

    public AsyncObjectFunctionProxy_0045()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Synchronous method node with no output, where T0, T3, T4 and T5 are unmanaged and read through
/// ValueInput.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0046<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>>
	where T0 : unmanaged
	where T3 : unmanaged
	where T4 : unmanaged
	where T5 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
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
        // Runs on the calling thread; an exception thrown here propagates out of Execute.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}

/// <summary>
/// Synchronous function node with the same input layout as the method proxy above, plus a
/// ValueOutput because TResult is unmanaged.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0046<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
	where T0 : unmanaged
	where T3 : unmanaged
	where T4 : unmanaged
	where T5 : unmanaged
	where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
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
        // Called only after all seven inputs have been read, so a change to an input during the
        // call does not affect these arguments.
        TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // Reached only if the delegate returns normally; if it throws, no value is written for
        // this context.
        Result.Write(result, context);
    }

    /// <summary>
    /// Builds the single output at construction time so it exists before any Execute call can write
    /// to it.
    /// </summary>
    public SyncValueFunctionProxy_0046()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Like the value function above, but TResult is unconstrained and goes through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0046<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
	where T0 : unmanaged
	where T3 : unmanaged
	where T4 : unmanaged
	where T5 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;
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
        // Any value the delegate returns, including null for a reference type, is passed on to the
        // output unchanged.
        TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(result, context);
    }

    public SyncObjectFunctionProxy_0046()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Asynchronous counterpart of the method proxy with the same input layout. The delegate returns a
/// plain Task, so there is nothing to write.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0046<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>>
	where T0 : unmanaged
	where T3 : unmanaged
	where T4 : unmanaged
	where T5 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ObjectInput<T6> Arg6;

    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        T4 arg4 = Arg4.Evaluate(context);
        T5 arg5 = Arg5.Evaluate(context);
        T6 arg6 = Arg6.Evaluate(context);
        // The returned Task from Execute completes only after the delegate's task does, and a
        // fault in that task surfaces here.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}

/// <summary>
/// Asynchronous function node with unmanaged T0, T3, T4, T5 and TResult. The awaited value goes to
/// a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0046<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
	where T0 : unmanaged
	where T3 : unmanaged
	where T4 : unmanaged
	where T5 : unmanaged
	where TResult : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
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
        TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(result, context);
    }

    public AsyncValueFunctionProxy_0046()
    {
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Asynchronous function node with the same inputs as the one above, but TResult is unconstrained,
/// so the awaited value goes to an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0046<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
	where T0 : unmanaged
	where T3 : unmanaged
	where T4 : unmanaged
	where T5 : unmanaged
{
    public ValueInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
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
        TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        Result.Write(result, context);
    }

    public AsyncObjectFunctionProxy_0046()
    {
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Layout where only T3, T4 and T5 are unmanaged, so four of the seven inputs, T0, T1, T2 and T6,
/// use ObjectInput.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0047<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>>
	where T3 : unmanaged
	where T4 : unmanaged
	where T5 : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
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
        // Any return value of an Action is absent by definition, so this node only exists for its
        // side effects.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
    }
}

/// <summary>
/// Function variant of the layout above, with an unmanaged TResult written through a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0047<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
	where T3 : unmanaged
	where T4 : unmanaged
	where T5 : unmanaged
	where TResult : unmanaged
{
    public ObjectInput<T0> Arg0;
    public ObjectInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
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
        TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        // Written only after a normal return from the delegate. An exception skips this line, and
        // the output keeps no value from this call.
        Result.Write(result, context);
    }

    /// <summary>
    /// The output field is readonly, so this constructor is the only place it can be assigned.
    /// </summary>
    public SyncValueFunctionProxy_0047()
    {
        Result = new ValueOutput<TResult>(this);
    }
}
