/*
 * Turns a four-argument delegate into a graph node. Each class reads its four arguments from input
 * ports, calls the delegate that its base class hands to Execute, and, for function variants,
 * writes the return value to a Result output. Parameters constrained to unmanaged arrive through
 * ValueInput ports and unconstrained ones through ObjectInput ports. The classes differ only in
 * which positions use which port kind, whether a result is produced, and whether the delegate is
 * awaited. Every Execute evaluates Arg0 through Arg3 in order against one context before invoking
 * the delegate, and nothing is written until the call returns.
 */
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.CoreNodes;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Awaits a Task&lt;TResult&gt;-returning delegate whose first three parameters are unmanaged and
/// whose fourth is unconstrained; the unmanaged TResult leaves through a value port.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0008<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where TResult : unmanaged {
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    /// <summary>
    /// An object port is used here because T3 has no unmanaged constraint, so it may be a reference
    /// type; a null read from it is passed to the delegate with no check in this node.
    /// </summary>
    public ObjectInput<T3> Arg3;

    /// <summary>
    /// Readonly, so the constructor is the only place it can be assigned, and Execute can write to
    /// it without a null guard.
    /// </summary>
    public readonly ValueOutput<TResult> Result;

    /// <summary>
    /// The code before the await runs synchronously when Execute is called, so all four inputs are
    /// read before the delegate gets control.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context) {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        // If the delegate throws or its task faults, the exception leaves Execute here and
        // Result.Write is never reached.
        TResult result = await method(arg0, arg1, arg2, arg3);
        // Runs only after the awaited task completes, using the same context the inputs were read
        // from.
        Result.Write(result, context);
    }

    public AsyncValueFunctionProxy_0008() {
        // Passing this ties the output port to this node instance.
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// Same flow as the value-returning form above, but TResult is unconstrained, so references,
/// strings or null go out through an object port.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0008<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged {
    public ValueInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context) {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        TResult result = await method(arg0, arg1, arg2, arg3);
        Result.Write(result, context);
    }

    public AsyncObjectFunctionProxy_0008() {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// A synchronous action with no output. Arg0 and Arg3 are object ports and Arg1 and Arg2 are value
/// ports, so the node's only effect is whatever the delegate itself does.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0009<T0, T1, T2, T3> : DataModelMethodProxy<Action<T0, T1, T2, T3>> where T1 : unmanaged where T2 : unmanaged {
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    protected override void Execute(Action<T0, T1, T2, T3> method, FenrefenEngineContext context) {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        // The delegate returns void, so nothing is written back to the context after the call.
        method(arg0, arg1, arg2, arg3);
    }
}
/// <summary>
/// A synchronous function with the same object/value/value/object argument layout as the action
/// above; the call blocks until the delegate returns, and then its unmanaged result is written.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0009<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T1 : unmanaged where T2 : unmanaged where TResult : unmanaged {
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context) {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        // An exception from the delegate propagates from this line, which skips the Write below.
        TResult val4 = method(arg0, arg1, arg2, arg3);
        Result.Write(val4, context);
    }

    public SyncValueFunctionProxy_0009() {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// The object-result twin of the previous class, for a TResult without the unmanaged constraint.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0009<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T1 : unmanaged where T2 : unmanaged {
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public readonly ObjectOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context) {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        TResult val4 = method(arg0, arg1, arg2, arg3);
        Result.Write(val4, context);
    }

    public SyncObjectFunctionProxy_0009() {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// An async action: it awaits a plain Task, so completion and faults are observed, but no value is
/// produced or written.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0009<T0, T1, T2, T3> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task>> where T1 : unmanaged where T2 : unmanaged {
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    protected override async Task Execute(Func<T0, T1, T2, T3, Task> method, FenrefenEngineContext context) {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        // Awaiting the task, rather than dropping it, makes this Execute's own task complete only
        // when the delegate's task does, and carries any fault out with it.
        await method(arg0, arg1, arg2, arg3);
    }
}
/// <summary>
/// An async value function with the object/value/value/object argument layout; the result is
/// written only after the await resumes.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0009<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where TResult : unmanaged {
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context) {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        TResult result = await method(arg0, arg1, arg2, arg3);
        Result.Write(result, context);
    }

    public AsyncValueFunctionProxy_0009() {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// The object-result form of the async function above; TResult may be any type, including one whose
/// value is null.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0009<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged {
    public ObjectInput<T0> Arg0;

    public ValueInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context) {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        TResult result = await method(arg0, arg1, arg2, arg3);
        Result.Write(result, context);
    }

    public AsyncObjectFunctionProxy_0009() {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// An action whose unmanaged parameters sit at positions 0 and 2, with object ports at positions 1
/// and 3.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_000A<T0, T1, T2, T3> : DataModelMethodProxy<Action<T0, T1, T2, T3>> where T0 : unmanaged where T2 : unmanaged {
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    protected override void Execute(Action<T0, T1, T2, T3> method, FenrefenEngineContext context) {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        // Arguments are passed positionally, so each local must stay in the same slot as its port;
        // swapping two lines of the same type would still compile but would feed the delegate the
        // wrong argument.
        method(arg0, arg1, arg2, arg3);
    }
}
/// <summary>
/// A synchronous function with the value/object/value/object layout, returning an unmanaged result
/// through a value port.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_000A<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T0 : unmanaged where T2 : unmanaged where TResult : unmanaged {
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public readonly ValueOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context) {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        TResult val4 = method(arg0, arg1, arg2, arg3);
        Result.Write(val4, context);
    }

    public SyncValueFunctionProxy_000A() {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// The object-result variant of the class above, for a TResult without the unmanaged constraint.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_000A<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T0 : unmanaged where T2 : unmanaged {
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public readonly ObjectOutput<TResult> Result;

    protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context) {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        TResult val4 = method(arg0, arg1, arg2, arg3);
        Result.Write(val4, context);
    }

    public SyncObjectFunctionProxy_000A() {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// An async action with the value/object/value/object layout; the node finishes when the delegate's
/// Task finishes.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_000A<T0, T1, T2, T3> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task>> where T0 : unmanaged where T2 : unmanaged {
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    protected override async Task Execute(Func<T0, T1, T2, T3, Task> method, FenrefenEngineContext context) {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        await method(arg0, arg1, arg2, arg3);
    }
}
/// <summary>
/// An async function with the value/object/value/object layout whose unmanaged result is written
/// after the await.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_000A<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where TResult : unmanaged {
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public readonly ValueOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context) {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        // The await may resume after other work has run, but the write below still uses the
        // context passed into this call.
        TResult result = await method(arg0, arg1, arg2, arg3);
        Result.Write(result, context);
    }

    public AsyncValueFunctionProxy_000A() {
        Result = new ValueOutput<TResult>(this);
    }
}
/// <summary>
/// The object-result form of the async function above.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_000A<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged {
    public ValueInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    public readonly ObjectOutput<TResult> Result;

    protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context) {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        TResult result = await method(arg0, arg1, arg2, arg3);
        Result.Write(result, context);
    }

    public AsyncObjectFunctionProxy_000A() {
        Result = new ObjectOutput<TResult>(this);
    }
}
/// <summary>
/// An action in which only T2 is constrained to unmanaged, so Arg2 is the sole value port and the
/// other three are object ports, any of which may hand null to the delegate.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_000B<T0, T1, T2, T3> : DataModelMethodProxy<Action<T0, T1, T2, T3>> where T2 : unmanaged {
    public ObjectInput<T0> Arg0;

    public ObjectInput<T1> Arg1;

    public ValueInput<T2> Arg2;

    public ObjectInput<T3> Arg3;

    /// <summary>
    /// The four ports are read once each into locals before the call, in parameter order, and the
    /// delegate receives those values rather than the ports.
    /// </summary>
    protected override void Execute(Action<T0, T1, T2, T3> method, FenrefenEngineContext context) {
        T0 arg0 = Arg0.Evaluate(context);
        T1 arg1 = Arg1.Evaluate(context);
        T2 arg2 = Arg2.Evaluate(context);
        T3 arg3 = Arg3.Evaluate(context);
        method(arg0, arg1, arg2, arg3);
    }
}
