/*
 * Defines graph nodes that call a delegate of eight arguments, in synchronous and asynchronous
 * forms, either discarding or returning a result. Each node has one input field per parameter.
 * Parameters constrained to unmanaged get a ValueInput, and the unconstrained ones get an
 * ObjectInput; the Result output follows the same split. On execution a node evaluates Arg0
 * through Arg7 against the context, passes them to the delegate given to its Execute override, and
 * for functions writes the return value to Result. The _0084 and _0085 groups differ only in the
 * first parameter, and the _0085 group here has synchronous nodes only.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

// Sync Method Proxies

[NodeName("Method Proxy")]
public class SyncMethodProxy_0084<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged {
    /// <summary>
    /// Each input's kind matches its type parameter's constraint: unmanaged T0, T1 and T3 to T6 use
    /// ValueInput, while T2 and T7 have no constraint and use ObjectInput. A change to a constraint
    /// in the class header needs the matching change in the field kind here.
    /// </summary>
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;

    /// <summary>
    /// Reads all eight inputs first, then invokes the delegate exactly once. Nothing here catches
    /// exceptions, so one thrown by Evaluate or by the delegate leaves Execute unhandled.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context) {
        // default(T0) is the fallback value handed to Evaluate; for an unmanaged T0 such as int it
        // is 0.
        var arg0 = Arg0.Evaluate(context, default(T0));
        var arg1 = Arg1.Evaluate(context, default(T1));
        // For this object input the fallback default(T2) is null whenever T2 is a reference type.
        var arg2 = Arg2.Evaluate(context, default(T2));
        var arg3 = Arg3.Evaluate(context, default(T3));
        var arg4 = Arg4.Evaluate(context, default(T4));
        var arg5 = Arg5.Evaluate(context, default(T5));
        var arg6 = Arg6.Evaluate(context, default(T6));
        var arg7 = Arg7.Evaluate(context, default(T7));
        // Arguments are passed by position, so the value read from Arg3 becomes the delegate's
        // fourth parameter.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

/// <summary>
/// Same eight inputs as the method proxy, plus a Result output; TResult is constrained to
/// unmanaged, which is why Result is a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0084<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged {
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    /// <summary>
    /// Readonly, so it can be assigned only in the constructor below and keeps the same output
    /// object for the node's lifetime.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    public SyncValueFunctionProxy_0084() {
        // The output is created with this node instance as its constructor argument.
        Result = new ValueOutput<TResult>(this);
    }
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context) {
        var arg0 = Arg0.Evaluate(context, default(T0));
        var arg1 = Arg1.Evaluate(context, default(T1));
        var arg2 = Arg2.Evaluate(context, default(T2));
        var arg3 = Arg3.Evaluate(context, default(T3));
        var arg4 = Arg4.Evaluate(context, default(T4));
        var arg5 = Arg5.Evaluate(context, default(T5));
        var arg6 = Arg6.Evaluate(context, default(T6));
        var arg7 = Arg7.Evaluate(context, default(T7));
        // The return value is held locally so it can be written after the call completes.
        var result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Write runs only after the delegate returns normally; if the delegate throws, this line
        // never runs.
        Result.Write(result, context);
    }
}
/// <summary>
/// Object-result counterpart of the function proxy above: TResult has no unmanaged constraint, so
/// the result goes through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0084<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged {
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ObjectOutput<TResult> Result;

    public SyncObjectFunctionProxy_0084() {
        // Assigned here because the field is readonly.
        Result = new ObjectOutput<TResult>(this);
    }
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context) {
        var arg0 = Arg0.Evaluate(context, default(T0));
        var arg1 = Arg1.Evaluate(context, default(T1));
        var arg2 = Arg2.Evaluate(context, default(T2));
        var arg3 = Arg3.Evaluate(context, default(T3));
        var arg4 = Arg4.Evaluate(context, default(T4));
        var arg5 = Arg5.Evaluate(context, default(T5));
        var arg6 = Arg6.Evaluate(context, default(T6));
        var arg7 = Arg7.Evaluate(context, default(T7));
        var result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // The returned value, null included, is passed to Write as is with no check in this
        // method.
        Result.Write(result, context);
    }
}

// Async Method Proxies

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0084<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged {
    /// <summary>
    /// Asynchronous counterpart of the method proxy: the delegate returns a Task that Execute
    /// awaits, and no value is written.
    /// </summary>
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;

    /// <summary>
    /// All inputs are evaluated before the first await, so they are read when Execute starts rather
    /// than when the delegate's work finishes.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context) {
        var arg0 = Arg0.Evaluate(context, default(T0));
        var arg1 = Arg1.Evaluate(context, default(T1));
        var arg2 = Arg2.Evaluate(context, default(T2));
        var arg3 = Arg3.Evaluate(context, default(T3));
        var arg4 = Arg4.Evaluate(context, default(T4));
        var arg5 = Arg5.Evaluate(context, default(T5));
        var arg6 = Arg6.Evaluate(context, default(T6));
        var arg7 = Arg7.Evaluate(context, default(T7));
        // Awaiting makes the Task returned by Execute complete only when the delegate's Task does,
        // and a faulted Task's exception surfaces through it.
        await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}
/// <summary>
/// Async function proxy for an unmanaged TResult: the delegate returns Task&lt;TResult&gt;, and its
/// result goes to a ValueOutput once the Task completes.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0084<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged {
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ValueOutput<TResult> Result;

    public AsyncValueFunctionProxy_0084() {
        Result = new ValueOutput<TResult>(this);
    }
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context) {
        var arg0 = Arg0.Evaluate(context, default(T0));
        var arg1 = Arg1.Evaluate(context, default(T1));
        var arg2 = Arg2.Evaluate(context, default(T2));
        var arg3 = Arg3.Evaluate(context, default(T3));
        var arg4 = Arg4.Evaluate(context, default(T4));
        var arg5 = Arg5.Evaluate(context, default(T5));
        var arg6 = Arg6.Evaluate(context, default(T6));
        var arg7 = Arg7.Evaluate(context, default(T7));
        // The await unwraps the Task; if it faults or is cancelled, the exception is thrown here
        // and Result is not written.
        var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Runs after resumption, so the write can happen later than the start of Execute, using
        // the same context object captured at the start.
        Result.Write(result, context);
    }
}
/// <summary>
/// Async function proxy for an unconstrained TResult, writing through an ObjectOutput; otherwise it
/// matches the value version above.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0084<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged {
    public ValueInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ObjectOutput<TResult> Result;

    public AsyncObjectFunctionProxy_0084() {
        Result = new ObjectOutput<TResult>(this);
    }
    /// <summary>
    /// Same order as the other async nodes: evaluate all inputs, await the delegate, then write.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context) {
        var arg0 = Arg0.Evaluate(context, default(T0));
        var arg1 = Arg1.Evaluate(context, default(T1));
        var arg2 = Arg2.Evaluate(context, default(T2));
        var arg3 = Arg3.Evaluate(context, default(T3));
        var arg4 = Arg4.Evaluate(context, default(T4));
        var arg5 = Arg5.Evaluate(context, default(T5));
        var arg6 = Arg6.Evaluate(context, default(T6));
        var arg7 = Arg7.Evaluate(context, default(T7));
        var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Reached only when the awaited Task completes successfully.
        Result.Write(result, context);
    }
}

// Sync Method Proxies

[NodeName("Method Proxy")]
public class SyncMethodProxy_0085<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged {
    /// <summary>
    /// The only difference from _0084: T0 has no unmanaged constraint, so Arg0 is an ObjectInput;
    /// the other seven inputs keep the same kinds.
    /// </summary>
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;

    protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context) {
        // default(T0) is null for a reference-type T0 and the zero value for a value-type T0.
        var arg0 = Arg0.Evaluate(context, default(T0));
        var arg1 = Arg1.Evaluate(context, default(T1));
        var arg2 = Arg2.Evaluate(context, default(T2));
        var arg3 = Arg3.Evaluate(context, default(T3));
        var arg4 = Arg4.Evaluate(context, default(T4));
        var arg5 = Arg5.Evaluate(context, default(T5));
        var arg6 = Arg6.Evaluate(context, default(T6));
        var arg7 = Arg7.Evaluate(context, default(T7));
        // Arguments are passed in declaration order, exactly as in the _0084 method proxy.
        method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
    }
}

/// <summary>
/// Function proxy of the _0085 group with an unmanaged TResult, so Result is a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0085<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged {
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ValueOutput<TResult> Result;

    public SyncValueFunctionProxy_0085() {
        // Assigned here because the field is readonly.
        Result = new ValueOutput<TResult>(this);
    }
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context) {
        var arg0 = Arg0.Evaluate(context, default(T0));
        var arg1 = Arg1.Evaluate(context, default(T1));
        var arg2 = Arg2.Evaluate(context, default(T2));
        var arg3 = Arg3.Evaluate(context, default(T3));
        var arg4 = Arg4.Evaluate(context, default(T4));
        var arg5 = Arg5.Evaluate(context, default(T5));
        var arg6 = Arg6.Evaluate(context, default(T6));
        var arg7 = Arg7.Evaluate(context, default(T7));
        var result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Reached only when the delegate returns without throwing.
        Result.Write(result, context);
    }
}
/// <summary>
/// Function proxy of the _0085 group with an unconstrained TResult, so Result is an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0085<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged {
    public ObjectInput<T0> Arg0;
    public ValueInput<T1> Arg1;
    public ObjectInput<T2> Arg2;
    public ValueInput<T3> Arg3;
    public ValueInput<T4> Arg4;
    public ValueInput<T5> Arg5;
    public ValueInput<T6> Arg6;
    public ObjectInput<T7> Arg7;
    public readonly ObjectOutput<TResult> Result;

    public SyncObjectFunctionProxy_0085() {
        // The output is created with this node instance as its constructor argument.
        Result = new ObjectOutput<TResult>(this);
    }
    protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context) {
        var arg0 = Arg0.Evaluate(context, default(T0));
        var arg1 = Arg1.Evaluate(context, default(T1));
        var arg2 = Arg2.Evaluate(context, default(T2));
        var arg3 = Arg3.Evaluate(context, default(T3));
        var arg4 = Arg4.Evaluate(context, default(T4));
        var arg5 = Arg5.Evaluate(context, default(T5));
        var arg6 = Arg6.Evaluate(context, default(T6));
        var arg7 = Arg7.Evaluate(context, default(T7));
        var result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // The returned value, null included, is passed to Write without any check here.
        Result.Write(result, context);
    }
}
