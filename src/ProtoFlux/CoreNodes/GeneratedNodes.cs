/*
 * Exposes delegates with six parameters as graph nodes. Each class holds six input ports and, when
 * the delegate returns a value, one output port, and overrides Execute, which takes the delegate
 * and a FenrefenEngineContext. Execute reads every input in order from Arg0 to Arg5 into locals,
 * calls the delegate once with them, and for functions writes the returned value to Result through
 * the same context. Type parameters constrained to unmanaged get ValueInput or ValueOutput ports,
 * and all others get ObjectInput or ObjectOutput. Async variants derive from
 * DataModelAsyncMethodProxy and take delegates returning Task or Task<TResult>, while sync
 * variants derive from DataModelMethodProxy.
 */
using System;
using System.Threading.Tasks;
using global::ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

#region Generated

/// <summary>
/// Async function whose T0, T3 and T5 are unmanaged, so those three arguments come from ValueInput
/// ports while T1, T2, T4 and the result use object ports. For example, T0 = int and T1 = string
/// give Arg0 as ValueInput&lt;int&gt; and Arg1 as ObjectInput&lt;string&gt;.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0016<T0, T1, T2, T3, T4, T5, TResult>
		: global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>>
		where T0 : unmanaged
where T3 : unmanaged
where T5 : unmanaged
{
public global::ProtoFlux.Core.ValueInput<T0> Arg0;
public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
public global::ProtoFlux.Core.ValueInput<T3> Arg3;
public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
public global::ProtoFlux.Core.ValueInput<T5> Arg5;

/// <summary>
/// Readonly, so it can be assigned only in the constructor, where the output is created with this
/// node passed in.
/// </summary>
public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

/// <summary>
/// All six inputs are evaluated before the first await, so the reads happen before the delegate
/// starts and are not repeated after execution resumes.
/// </summary>
protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
{
T0 arg0 = Arg0.Evaluate(context, default);
T1 arg1 = Arg1.Evaluate(context, default);
T2 arg2 = Arg2.Evaluate(context, default);
T3 arg3 = Arg3.Evaluate(context, default);
T4 arg4 = Arg4.Evaluate(context, default);
T5 arg5 = Arg5.Evaluate(context, default);
// If the returned task faults or is canceled, await rethrows the exception and the following
// Result.Write is never reached.
TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
// The result is written only after the awaited task has finished, using the same context object
// that was passed into Execute.
Result.Write(result, context);
}

public AsyncObjectFunctionProxy_0016()
{
// This is the only place the readonly Result can be set, and the port is built with this node as
// its constructor argument.
Result = new(this);
}
}

/// <summary>
/// Sync proxy for an Action, so it has no output port and its constructor has nothing to set. T3
/// and T5 are unmanaged and read through ValueInput, and the other four arguments are read through
/// ObjectInput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_0017<T0, T1, T2, T3, T4, T5>
		: global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>>
		where T3 : unmanaged
where T5 : unmanaged
{
public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
public global::ProtoFlux.Core.ValueInput<T3> Arg3;
public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
public global::ProtoFlux.Core.ValueInput<T5> Arg5;

/// <summary>
/// Arguments are evaluated left to right into locals before the call, so the delegate receives all
/// six values together and no input is read after it runs.
/// </summary>
protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
{
T0 arg0 = Arg0.Evaluate(context, default);
T1 arg1 = Arg1.Evaluate(context, default);
T2 arg2 = Arg2.Evaluate(context, default);
T3 arg3 = Arg3.Evaluate(context, default);
T4 arg4 = Arg4.Evaluate(context, default);
T5 arg5 = Arg5.Evaluate(context, default);
// Nothing here catches exceptions, so anything the delegate throws leaves Execute unhandled.
method(arg0, arg1, arg2, arg3, arg4, arg5);
}

public SyncMethodProxy_0017()
{
}
}

/// <summary>
/// Has the same argument ports as SyncMethodProxy_0017, but TResult is also unmanaged, so the
/// returned value goes out through a ValueOutput. It shares its display name with
/// SyncObjectFunctionProxy_0017, which differs only in its object output and in lacking the TResult
/// constraint.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_0017<T0, T1, T2, T3, T4, T5, TResult>
		: global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>>
		where T3 : unmanaged
where T5 : unmanaged
where TResult : unmanaged
{
public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
public global::ProtoFlux.Core.ValueInput<T3> Arg3;
public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
public global::ProtoFlux.Core.ValueInput<T5> Arg5;

public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
{
T0 arg0 = Arg0.Evaluate(context, default);
T1 arg1 = Arg1.Evaluate(context, default);
T2 arg2 = Arg2.Evaluate(context, default);
T3 arg3 = Arg3.Evaluate(context, default);
T4 arg4 = Arg4.Evaluate(context, default);
T5 arg5 = Arg5.Evaluate(context, default);
// The call runs synchronously, and its return value is written at once within the same Execute
// call.
TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5);
Result.Write(result, context);
}

public SyncValueFunctionProxy_0017()
{
Result = new(this);
}
}

/// <summary>
/// Object-returning counterpart of SyncValueFunctionProxy_0017. TResult has no constraint, so it
/// may be a reference type and is written through an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_0017<T0, T1, T2, T3, T4, T5, TResult>
		: global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>>
		where T3 : unmanaged
where T5 : unmanaged
{
public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
public global::ProtoFlux.Core.ValueInput<T3> Arg3;
public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
public global::ProtoFlux.Core.ValueInput<T5> Arg5;

public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
{
T0 arg0 = Arg0.Evaluate(context, default);
T1 arg1 = Arg1.Evaluate(context, default);
T2 arg2 = Arg2.Evaluate(context, default);
T3 arg3 = Arg3.Evaluate(context, default);
T4 arg4 = Arg4.Evaluate(context, default);
T5 arg5 = Arg5.Evaluate(context, default);
TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5);
Result.Write(result, context);
}

public SyncObjectFunctionProxy_0017()
{
Result = new(this);
}
}

/// <summary>
/// Awaits a delegate that returns a plain Task. With no result to write, Execute completes when
/// that task does, and the constructor is empty.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_0017<T0, T1, T2, T3, T4, T5>
		: global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>>
		where T3 : unmanaged
where T5 : unmanaged
{
public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
public global::ProtoFlux.Core.ValueInput<T3> Arg3;
public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
public global::ProtoFlux.Core.ValueInput<T5> Arg5;

protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
{
T0 arg0 = Arg0.Evaluate(context, default);
T1 arg1 = Arg1.Evaluate(context, default);
T2 arg2 = Arg2.Evaluate(context, default);
T3 arg3 = Arg3.Evaluate(context, default);
T4 arg4 = Arg4.Evaluate(context, default);
T5 arg5 = Arg5.Evaluate(context, default);
// The task is awaited rather than returned, so Execute's own task completes only after the
// delegate's work, and a faulted delegate task surfaces through it.
await method(arg0, arg1, arg2, arg3, arg4, arg5);
}

public AsyncMethodProxy_0017()
{
}
}

/// <summary>
/// Async form of SyncValueFunctionProxy_0017 with the same input ports. The unmanaged TResult taken
/// from the completed Task&lt;TResult&gt; is written through a ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0017<T0, T1, T2, T3, T4, T5, TResult>
		: global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>>
		where T3 : unmanaged
where T5 : unmanaged
where TResult : unmanaged
{
public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
public global::ProtoFlux.Core.ValueInput<T3> Arg3;
public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
public global::ProtoFlux.Core.ValueInput<T5> Arg5;

public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
{
T0 arg0 = Arg0.Evaluate(context, default);
T1 arg1 = Arg1.Evaluate(context, default);
T2 arg2 = Arg2.Evaluate(context, default);
T3 arg3 = Arg3.Evaluate(context, default);
T4 arg4 = Arg4.Evaluate(context, default);
T5 arg5 = Arg5.Evaluate(context, default);
TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
Result.Write(result, context);
}

public AsyncValueFunctionProxy_0017()
{
Result = new(this);
}
}

/// <summary>
/// Async form of SyncObjectFunctionProxy_0017, which writes an unconstrained TResult through an
/// ObjectOutput once the task completes. Apart from Arg0 being an object port here, it matches
/// AsyncObjectFunctionProxy_0016.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0017<T0, T1, T2, T3, T4, T5, TResult>
		: global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>>
		where T3 : unmanaged
where T5 : unmanaged
{
public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
public global::ProtoFlux.Core.ValueInput<T3> Arg3;
public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
public global::ProtoFlux.Core.ValueInput<T5> Arg5;

public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
{
T0 arg0 = Arg0.Evaluate(context, default);
T1 arg1 = Arg1.Evaluate(context, default);
T2 arg2 = Arg2.Evaluate(context, default);
T3 arg3 = Arg3.Evaluate(context, default);
T4 arg4 = Arg4.Evaluate(context, default);
T5 arg5 = Arg5.Evaluate(context, default);
TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
Result.Write(result, context);
}

public AsyncObjectFunctionProxy_0017()
{
Result = new(this);
}
}

/// <summary>
/// Sync Action proxy whose T0, T1, T2 and T5 are unmanaged, so Arg0, Arg1, Arg2 and Arg5 are
/// ValueInput ports and only Arg3 and Arg4 are ObjectInput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_0018<T0, T1, T2, T3, T4, T5>
		: global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>>
		where T0 : unmanaged
where T1 : unmanaged
where T2 : unmanaged
where T5 : unmanaged
{
public global::ProtoFlux.Core.ValueInput<T0> Arg0;
public global::ProtoFlux.Core.ValueInput<T1> Arg1;
public global::ProtoFlux.Core.ValueInput<T2> Arg2;
public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
public global::ProtoFlux.Core.ValueInput<T5> Arg5;

protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
{
T0 arg0 = Arg0.Evaluate(context, default);
T1 arg1 = Arg1.Evaluate(context, default);
T2 arg2 = Arg2.Evaluate(context, default);
T3 arg3 = Arg3.Evaluate(context, default);
T4 arg4 = Arg4.Evaluate(context, default);
T5 arg5 = Arg5.Evaluate(context, default);
method(arg0, arg1, arg2, arg3, arg4, arg5);
}

public SyncMethodProxy_0018()
{
}
}

/// <summary>
/// Uses the input layout of SyncMethodProxy_0018 with an unmanaged TResult, so the return value
/// joins the four unmanaged arguments on value ports.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_0018<T0, T1, T2, T3, T4, T5, TResult>
		: global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>>
		where T0 : unmanaged
where T1 : unmanaged
where T2 : unmanaged
where T5 : unmanaged
where TResult : unmanaged
{
public global::ProtoFlux.Core.ValueInput<T0> Arg0;
public global::ProtoFlux.Core.ValueInput<T1> Arg1;
public global::ProtoFlux.Core.ValueInput<T2> Arg2;
public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
public global::ProtoFlux.Core.ValueInput<T5> Arg5;

public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
{
T0 arg0 = Arg0.Evaluate(context, default);
T1 arg1 = Arg1.Evaluate(context, default);
T2 arg2 = Arg2.Evaluate(context, default);
T3 arg3 = Arg3.Evaluate(context, default);
T4 arg4 = Arg4.Evaluate(context, default);
T5 arg5 = Arg5.Evaluate(context, default);
TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5);
Result.Write(result, context);
}

public SyncValueFunctionProxy_0018()
{
// Result must be created here because it is readonly, and the method-only proxies skip this step
// because they declare no output.
Result = new(this);
}
}

/// <summary>
/// Differs from SyncValueFunctionProxy_0018 only in dropping the TResult constraint and writing
/// through an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_0018<T0, T1, T2, T3, T4, T5, TResult>
		: global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>>
		where T0 : unmanaged
where T1 : unmanaged
where T2 : unmanaged
where T5 : unmanaged
{
public global::ProtoFlux.Core.ValueInput<T0> Arg0;
public global::ProtoFlux.Core.ValueInput<T1> Arg1;
public global::ProtoFlux.Core.ValueInput<T2> Arg2;
public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
public global::ProtoFlux.Core.ValueInput<T5> Arg5;

public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
{
T0 arg0 = Arg0.Evaluate(context, default);
T1 arg1 = Arg1.Evaluate(context, default);
T2 arg2 = Arg2.Evaluate(context, default);
T3 arg3 = Arg3.Evaluate(context, default);
T4 arg4 = Arg4.Evaluate(context, default);
T5 arg5 = Arg5.Evaluate(context, default);
TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5);
Result.Write(result, context);
}

public SyncObjectFunctionProxy_0018()
{
Result = new(this);
}
}

/// <summary>
/// Async counterpart of SyncMethodProxy_0018 with the same input layout. The six arguments are
/// captured before the await, so they are not evaluated again while the task runs.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_0018<T0, T1, T2, T3, T4, T5>
		: global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>>
		where T0 : unmanaged
where T1 : unmanaged
where T2 : unmanaged
where T5 : unmanaged
{
public global::ProtoFlux.Core.ValueInput<T0> Arg0;
public global::ProtoFlux.Core.ValueInput<T1> Arg1;
public global::ProtoFlux.Core.ValueInput<T2> Arg2;
public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
public global::ProtoFlux.Core.ValueInput<T5> Arg5;

protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
{
T0 arg0 = Arg0.Evaluate(context, default);
T1 arg1 = Arg1.Evaluate(context, default);
T2 arg2 = Arg2.Evaluate(context, default);
T3 arg3 = Arg3.Evaluate(context, default);
T4 arg4 = Arg4.Evaluate(context, default);
T5 arg5 = Arg5.Evaluate(context, default);
await method(arg0, arg1, arg2, arg3, arg4, arg5);
}

public AsyncMethodProxy_0018()
{
}
}
#endregion

#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
