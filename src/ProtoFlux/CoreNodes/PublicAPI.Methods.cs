using Elements.Core;
using FenrefenEngine.ProtoFlux.CoreNodes;
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes; 
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;

#pragma warning disable CS8618, CS8625, CS0169
#pragma warning disable CS9113
#nullable enable

namespace FenrefenEngine.ProtoFlux.CoreNodes;

// All the method proxies are here :3

// Sync Method Proxies

/// <summary>
/// Runs a variable amount of method node proxies as a singular method proxy. They only exist to remove editor clutter
/// and are otherwise indistinguishable from each other.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_006F<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T4 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// Each input's kind matches the class constraints: only T4 and T7 are unmanaged, so only Arg4
	/// and Arg7 are ValueInputs and the rest are ObjectInputs. Changing a constraint means changing
	/// the matching input kind too.
	/// </summary>
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ValueInput<T7> Arg7;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// Inputs are evaluated one at a time, in order Arg0 to Arg7, before the method is invoked,
		// so any side effects of upstream nodes happen in that order and all of them finish before
		// the wrapped method runs.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// The method is invoked only after all eight inputs have been evaluated. If any evaluation
		// throws, the method is never called.
		method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Runs a variable amount of unmanaged returning function node proxies as a singular function proxy. They only exist to remove editor clutter
/// and are otherwise indistinguishable from eachother.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_006F<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T4 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	/// <summary>
	/// TResult is constrained to unmanaged, so the result is written to a ValueOutput. The
	/// object-returning variant uses an ObjectOutput instead.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_006F()
	{
		// Result is created in the constructor with this node as its owner. It is readonly, so it
		// must be assigned here and cannot be replaced later.
		Result = new ValueOutput<TResult>(this);
	}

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
		TResult value = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The output is written only after the method returns normally. If the method throws,
		// Result is not written in this execution.
		Result.Write(value, context);
	}
}

/// <summary>
/// Runs a variable amount of object returning function node proxies as a singular function proxy. They only exist to remove editor clutter
/// and are otherwise indistinguishable from eachother.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_006F<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T4 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	/// <summary>
	/// TResult has no constraint here, so any reference or value type goes through the
	/// ObjectOutput.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_006F()
	{
		Result = new ObjectOutput<TResult>(this);
	}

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
		TResult value = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(value, context);
	}
}

// Async Method Proxies

/// <summary>
/// Runs a variable amount of method node proxies as a singular method proxy. They only exist to remove editor clutter
/// and are otherwise indistinguishable from eachother.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_006F<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T4 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ValueInput<T7> Arg7;

	/// <summary>
	/// Only the wrapped call is awaited. Inputs are evaluated synchronously against the context
	/// before the first await.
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
		// Awaiting the returned task means this node's Execute completes only after the wrapped
		// method's task completes. Any exception from that task surfaces here.
		await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Runs a variable amount of unmanaged returning async function node proxies as a singular async function proxy. They only exist to remove editor clutter
/// and are otherwise indistinguishable from eachother.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_006F<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T4 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_006F()
	{
		Result = new ValueOutput<TResult>(this);
	}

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
		// The value is written only after the task finishes, so Result is written with the same
		// context that was captured before the await.
		TResult value = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(value, context);
	}
}

/// <summary>
/// Runs a variable amount of object returning async function node proxies as a singular async function proxy. They only exist to remove editor clutter
/// and are otherwise indistinguishable from eachother.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_006F<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T4 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_006F()
	{
		Result = new ObjectOutput<TResult>(this);
	}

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
		TResult value = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// If the awaited task faults or is cancelled, the exception propagates before this Write,
		// so Result is not written.
		Result.Write(value, context);
	}
}// Sync Method Proxies

/// <summary>
/// Runs a variable amount of method node proxies as a singular method proxy. They only exist to remove editor clutter
/// and are otherwise indistinguishable from each other.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0070<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// This arity differs from the _006F variants only in which slots are unmanaged: T0 to T3 and
	/// T7 use ValueInputs, while T4 to T6 use ObjectInputs. Slot order still follows the delegate's
	/// parameter order.
	/// </summary>
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ValueInput<T7> Arg7;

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
		// Arguments are passed to the delegate positionally. Arg0 maps to the first parameter and
		// Arg7 to the eighth, regardless of whether each is a value or an object input.
		method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Runs a variable amount of unmanaged returning function node proxies as a singular function proxy. They only exist to remove editor clutter
/// and are otherwise indistinguishable from eachother.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0070<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_0070()
	{
		Result = new ValueOutput<TResult>(this);
	}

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
		TResult value = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The value output receives the method's return value, written with the context that was
		// used to evaluate the inputs.
		Result.Write(value, context);
	}
}

/// <summary>
/// Runs a variable amount of object returning function node proxies as a singular function proxy. They only exist to remove editor clutter
/// and are otherwise indistinguishable from eachother.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0070<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_0070()
	{
		Result = new ObjectOutput<TResult>(this);
	}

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
		TResult value = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Same ordering as the value variant: evaluate all eight inputs, invoke, then write to the
		// ObjectOutput.
		Result.Write(value, context);
	}
}
