/*
 * Defines ProtoFlux proxy nodes that call a delegate taking eight arguments. Each node reads its
 * eight inputs from the execution context in order Arg0 to Arg7, passes them to the delegate it
 * receives in Execute, and, in the function variants, writes the return value to Result. The 00CF
 * group reads positions 4 and 5 through ValueInput and the rest through ObjectInput. The 00D0
 * group reads positions 0–3 and 5 through ValueInput and positions 4, 6 and 7 through ObjectInput.
 * Sync nodes derive from DataModelMethodProxy, and async nodes derive from
 * DataModelAsyncMethodProxy and await the delegate's task before writing any result.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Elements.Core;
using Elements.Assets;
using SkyFrost.Base;
using SkyFrost.Base.Models;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.CoreNodes;
using FenrefenEngine.Store;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System.Collections.Immutable;
using BepuUtilities.Collections;
using BepuUtilities;

#pragma warning disable 
namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Calls an Action with eight parameters and produces no output. Only T4 and T5 carry the unmanaged
/// constraint, which matches the two ValueInput fields; every other position uses ObjectInput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_00CF<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T4 : unmanaged where T5 : unmanaged {
    /// <summary>
    /// Each ArgN feeds delegate parameter N by position, so the field's type argument must match
    /// that parameter's type in the delegate.
    /// </summary>
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

    /// <summary>
    /// Value inputs sit at positions 4 and 5 in this group; swapping an input kind here also means
    /// changing the type constraint in the class header.
    /// </summary>
    public global::ProtoFlux.Core.ValueInput<T4> Arg4;

    public global::ProtoFlux.Core.ValueInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

    /// <summary>
    /// All eight inputs are evaluated before the delegate runs, so a failure while reading any
    /// input happens before the call is made.
    /// </summary>
    protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        // The second argument to Evaluate is the fallback value; (T0)default is null for reference
        // types and zero-filled for value types.
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        T4 arg4 = Arg4.Evaluate(context, (T4)default);
        T5 arg5 = Arg5.Evaluate(context, (T5)default);
        T6 arg6 = Arg6.Evaluate(context, (T6)default);
        T7 arg7 = Arg7.Evaluate(context, (T7)default);
        // The delegate's arguments keep the order in which the inputs were evaluated; nothing is
        // written back to the graph after the call.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

/// <summary>
/// Function variant whose return type is constrained to unmanaged, so the return value goes out
/// through a ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_00CF<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

    public global::ProtoFlux.Core.ValueInput<T4> Arg4;

    public global::ProtoFlux.Core.ValueInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

    /// <summary>
    /// Result is readonly and set only in the constructor, so each node keeps a single output
    /// object for its whole life.
    /// </summary>
    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

    protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        T4 arg4 = Arg4.Evaluate(context, (T4)default);
        T5 arg5 = Arg5.Evaluate(context, (T5)default);
        T6 arg6 = Arg6.Evaluate(context, (T6)default);
        T7 arg7 = Arg7.Evaluate(context, (T7)default);
        // If the delegate throws, the next line is skipped and Result is not written during this
        // execution.
        TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // The write goes through the same context the inputs were read from, so the value is tied
        // to this execution.
        Result.Write(val, context);
    }

    /// <summary>
    /// Creates the output with this node as its owner; Result has no field initializer and is set
    /// only here.
    /// </summary>
    public SyncValueFunctionProxy_00CF()
    {
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Same as the value function node, but TResult has no constraint, so the return value is written
/// through an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_00CF<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T4 : unmanaged where T5 : unmanaged
{
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

    public global::ProtoFlux.Core.ValueInput<T4> Arg4;

    public global::ProtoFlux.Core.ValueInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

    /// <summary>
    /// ObjectOutput places no unmanaged constraint on TResult, so reference types can be returned
    /// here.
    /// </summary>
    public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

    protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        T4 arg4 = Arg4.Evaluate(context, (T4)default);
        T5 arg5 = Arg5.Evaluate(context, (T5)default);
        T6 arg6 = Arg6.Evaluate(context, (T6)default);
        T7 arg7 = Arg7.Evaluate(context, (T7)default);
        TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(val, context);
    }

    public SyncObjectFunctionProxy_00CF()
    {
        Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Async counterpart of the method proxy: the delegate returns a Task, and Execute finishes only
/// when that task completes.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_00CF<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>> where T4 : unmanaged where T5 : unmanaged {
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

    public global::ProtoFlux.Core.ValueInput<T4> Arg4;

    public global::ProtoFlux.Core.ValueInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

    /// <summary>
    /// All inputs are read before the first await, so the arguments reflect the context at the
    /// moment the call starts.
    /// </summary>
    protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        T4 arg4 = Arg4.Evaluate(context, (T4)default);
        T5 arg5 = Arg5.Evaluate(context, (T5)default);
        T6 arg6 = Arg6.Evaluate(context, (T6)default);
        T7 arg7 = Arg7.Evaluate(context, (T7)default);
        // Awaiting the task passes any exception from the delegate's task on to whoever awaits
        // Execute.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

/// <summary>
/// Async function whose Task&lt;TResult&gt; result has TResult constrained to unmanaged, so it is
/// written through a ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_00CF<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged {
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

    public global::ProtoFlux.Core.ValueInput<T4> Arg4;

    public global::ProtoFlux.Core.ValueInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

    protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        T4 arg4 = Arg4.Evaluate(context, (T4)default);
        T5 arg5 = Arg5.Evaluate(context, (T5)default);
        T6 arg6 = Arg6.Evaluate(context, (T6)default);
        T7 arg7 = Arg7.Evaluate(context, (T7)default);
        // The await suspends until the delegate's task finishes; the code after it uses the same
        // context object captured before the await.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Result is written only after the task completes successfully; a faulted task skips this
        // write.
        Result.Write(val, context);
    }

    /// <summary>
    /// Result is created here with this node as owner, before any Execute call can write to it.
    /// </summary>
    public AsyncValueFunctionProxy_00CF()
    {
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Async function with an unconstrained TResult; once the task completes, the value goes out
/// through an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_00CF<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T4 : unmanaged where T5 : unmanaged {
    public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

    public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

    public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

    public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

    public global::ProtoFlux.Core.ValueInput<T4> Arg4;

    public global::ProtoFlux.Core.ValueInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

    public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

    /// <summary>
    /// The eight inputs are evaluated in order before the await, the same as in the value-result
    /// variant.
    /// </summary>
    protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        T4 arg4 = Arg4.Evaluate(context, (T4)default);
        T5 arg5 = Arg5.Evaluate(context, (T5)default);
        T6 arg6 = Arg6.Evaluate(context, (T6)default);
        T7 arg7 = Arg7.Evaluate(context, (T7)default);
        // If the awaited task faults, Execute ends with that exception and Result stays unwritten.
        TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(val, context);
    }

    public AsyncObjectFunctionProxy_00CF()
    {
        Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// 00D0 group: T0–T3 and T5 are unmanaged and read through ValueInput, while T4, T6 and T7 are read
/// through ObjectInput. This differs from the 00CF layout even though the delegate arity is the
/// same.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_00D0<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ValueInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    /// <summary>
    /// Arg4 is an object input here, unlike in the 00CF group, so T4 has no unmanaged constraint.
    /// </summary>
    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

    public global::ProtoFlux.Core.ValueInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

    /// <summary>
    /// Same evaluate-then-invoke order as the 00CF method proxy: the inputs are read from Arg0 to
    /// Arg7, then the delegate is called once.
    /// </summary>
    protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        T4 arg4 = Arg4.Evaluate(context, (T4)default);
        T5 arg5 = Arg5.Evaluate(context, (T5)default);
        T6 arg6 = Arg6.Evaluate(context, (T6)default);
        T7 arg7 = Arg7.Evaluate(context, (T7)default);
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

/// <summary>
/// Function variant of the 00D0 layout; TResult is unmanaged as well, so the return value uses a
/// ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_00D0<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ValueInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

    public global::ProtoFlux.Core.ValueInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

    public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

    protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        T4 arg4 = Arg4.Evaluate(context, (T4)default);
        T5 arg5 = Arg5.Evaluate(context, (T5)default);
        T6 arg6 = Arg6.Evaluate(context, (T6)default);
        T7 arg7 = Arg7.Evaluate(context, (T7)default);
        // The return value is held in a local and written only if the delegate returns normally.
        TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(val, context);
    }

    /// <summary>
    /// Builds the single ValueOutput owned by this node; Execute writes to it on every successful
    /// call.
    /// </summary>
    public SyncValueFunctionProxy_00D0()
    {
        Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Function variant of the 00D0 layout with an unconstrained TResult, written through an
/// ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_00D0<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
    public global::ProtoFlux.Core.ValueInput<T0> Arg0;

    public global::ProtoFlux.Core.ValueInput<T1> Arg1;

    public global::ProtoFlux.Core.ValueInput<T2> Arg2;

    public global::ProtoFlux.Core.ValueInput<T3> Arg3;

    public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

    public global::ProtoFlux.Core.ValueInput<T5> Arg5;

    public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

    public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

    public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

    protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
    {
        T0 arg0 = Arg0.Evaluate(context, (T0)default);
        T1 arg1 = Arg1.Evaluate(context, (T1)default);
        T2 arg2 = Arg2.Evaluate(context, (T2)default);
        T3 arg3 = Arg3.Evaluate(context, (T3)default);
        T4 arg4 = Arg4.Evaluate(context, (T4)default);
        T5 arg5 = Arg5.Evaluate(context, (T5)default);
        T6 arg6 = Arg6.Evaluate(context, (T6)default);
        T7 arg7 = Arg7.Evaluate(context, (T7)default);
        // If the delegate throws, the write on the next line does not happen.
        TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        Result.Write(val, context);
    }

    /// <summary>
    /// Builds the single ObjectOutput owned by this node; Result is readonly, so it cannot be
    /// replaced after construction.
    /// </summary>
    public SyncObjectFunctionProxy_00D0()
    {
        Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
    }
}
