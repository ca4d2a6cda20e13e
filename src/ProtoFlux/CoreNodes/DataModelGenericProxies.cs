/*
 * Turns a delegate with eight parameters into a ProtoFlux node. Each class holds one input field
 * per delegate parameter. Its Execute override reads the eight inputs from the context in order,
 * calls the delegate it is handed, and, in the function variants, writes the return value to
 * Result. The classes vary in three ways: sync call or awaited Task, no result or an unmanaged
 * result or any other result, and a first argument read through a value input (A) or an object
 * input (B). Parameters constrained to unmanaged are read through ValueInput and unconstrained
 * ones through ObjectInput, so constraints and field types must change together.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous function node with an unmanaged result and a value-typed first argument. TResult
/// carries the unmanaged constraint because the result leaves through a ValueOutput. Compare
/// SyncObjectFunctionProxyA, which drops that constraint and uses an ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxyA<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// Each ValueInput field pairs with an unmanaged-constrained type parameter (T0, T2, T4, T6,
	/// T7). The unconstrained T1, T3 and T5 use ObjectInput instead. Changing a field's input kind
	/// means changing its constraint as well.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Readonly and assigned only in the constructor, so the output instance stays fixed for the
	/// node's lifetime.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// Reads all eight inputs before calling the delegate, so the delegate always sees a full set
	/// of evaluated arguments. The delegate and context are passed in on every call; the node
	/// itself caches neither.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		// Each Evaluate call receives default(T) as its third argument. Inputs are evaluated
		// strictly from Arg0 to Arg7, which matters if evaluating one input has side effects that
		// a later one observes.
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, (ExecutionContext)context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, (ExecutionContext)context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, (ExecutionContext)context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, (ExecutionContext)context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, (ExecutionContext)context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, (ExecutionContext)context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, (ExecutionContext)context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, (ExecutionContext)context, default(T7));
		// If the delegate throws, the exception propagates and the Write below never runs, so
		// Result is not updated on that call.
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The write goes through the same context the inputs were read from, after the delegate
		// has returned.
		ExecutionContextExtensions.Write<TResult>(Result, val9, (ExecutionContext)context);
	}

	/// <summary>
	/// Binds Result to this node at construction, which is why the field can be readonly.
	/// </summary>
	public SyncValueFunctionProxyA()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Synchronous node for a delegate with no return value. It has the same argument layout and
/// constraints as the A function variants but no Result output.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxyA<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Evaluates the eight inputs from Arg0 to Arg7 and then invokes the action. Nothing is written
	/// back to the context.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, (ExecutionContext)context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, (ExecutionContext)context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, (ExecutionContext)context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, (ExecutionContext)context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, (ExecutionContext)context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, (ExecutionContext)context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, (ExecutionContext)context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, (ExecutionContext)context, default(T7));
		// The only observable effect is whatever the action itself does; exceptions from it
		// propagate to the caller.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Same shape as SyncValueFunctionProxyA, except TResult is unconstrained and leaves through an
/// ObjectOutput, so reference-type or managed results are allowed.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxyA<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// An ObjectOutput is used because TResult has no unmanaged constraint here.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, (ExecutionContext)context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, (ExecutionContext)context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, (ExecutionContext)context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, (ExecutionContext)context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, (ExecutionContext)context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, (ExecutionContext)context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, (ExecutionContext)context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, (ExecutionContext)context, default(T7));
		// The value returned by the delegate, including null for reference types, is written to
		// Result without any check.
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		ExecutionContextExtensions.Write<TResult>(Result, val9, (ExecutionContext)context);
	}

	/// <summary>
	/// Creates the object output bound to this node; the readonly field is set only here.
	/// </summary>
	public SyncObjectFunctionProxyA()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Async counterpart of SyncValueFunctionProxyA. The delegate returns Task&lt;TResult&gt; and the
/// base is DataModelAsyncMethodProxy, whose Execute returns a Task.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxyA<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// All inputs are read synchronously, before the first await. Any input values are therefore
	/// captured before the delegate's task begins to run.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, (ExecutionContext)context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, (ExecutionContext)context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, (ExecutionContext)context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, (ExecutionContext)context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, (ExecutionContext)context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, (ExecutionContext)context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, (ExecutionContext)context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, (ExecutionContext)context, default(T7));
		// If the returned task faults or is cancelled, await rethrows and the write below is
		// skipped. Result then keeps whatever it held before.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The result is written only after the task completes, through the same context captured
		// at entry.
		ExecutionContextExtensions.Write<TResult>(Result, val, (ExecutionContext)context);
	}

	public AsyncValueFunctionProxyA()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Async node for a delegate returning a plain Task. The node has no output; it completes when the
/// delegate's task completes.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxyA<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Same argument reading as the other A variants, followed by a single await.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, (ExecutionContext)context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, (ExecutionContext)context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, (ExecutionContext)context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, (ExecutionContext)context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, (ExecutionContext)context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, (ExecutionContext)context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, (ExecutionContext)context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, (ExecutionContext)context, default(T7));
		// The task is awaited rather than discarded, so the Task returned by Execute completes
		// only after the delegate's task does, and it carries the delegate's exception if one is
		// thrown.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Async function node whose TResult is unconstrained, so the awaited value is published through an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxyA<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// Evaluates every argument before calling the delegate, then awaits the returned
	/// Task&lt;TResult&gt;.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, (ExecutionContext)context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, (ExecutionContext)context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, (ExecutionContext)context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, (ExecutionContext)context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, (ExecutionContext)context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, (ExecutionContext)context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, (ExecutionContext)context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, (ExecutionContext)context, default(T7));
		// A faulted or cancelled task rethrows here, and Result is left unwritten.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		ExecutionContextExtensions.Write<TResult>(Result, val, (ExecutionContext)context);
	}

	public AsyncObjectFunctionProxyA()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// B variants differ from A only in Arg0. T0 has no unmanaged constraint and is read through an
/// ObjectInput, while Arg1 through Arg7 keep the A layout.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxyB<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// Object input for the first argument. Any T0 is accepted, including reference types.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// Argument order and evaluation follow the A variants exactly; only the input kind of Arg0
	/// differs.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, (ExecutionContext)context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, (ExecutionContext)context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, (ExecutionContext)context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, (ExecutionContext)context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, (ExecutionContext)context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, (ExecutionContext)context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, (ExecutionContext)context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, (ExecutionContext)context, default(T7));
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		ExecutionContextExtensions.Write<TResult>(Result, val9, (ExecutionContext)context);
	}

	/// <summary>
	/// Binds the value output to this node; TResult must stay unmanaged to fit ValueOutput.
	/// </summary>
	public SyncValueFunctionProxyB()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Synchronous no-result variant with an object-typed first argument.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxyB<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Evaluates Arg0 through Arg7 in order, then invokes the action. Nothing is written to the
	/// context.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, (ExecutionContext)context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, (ExecutionContext)context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, (ExecutionContext)context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, (ExecutionContext)context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, (ExecutionContext)context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, (ExecutionContext)context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, (ExecutionContext)context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, (ExecutionContext)context, default(T7));
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Synchronous function variant with an object-typed first argument and an unconstrained result
/// sent through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxyB<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// Because T0 is unconstrained here, Arg0 must be an ObjectInput, matching the other
	/// unconstrained parameters.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// Reads the eight inputs in order, calls the delegate once, and writes its return value.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, (ExecutionContext)context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, (ExecutionContext)context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, (ExecutionContext)context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, (ExecutionContext)context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, (ExecutionContext)context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, (ExecutionContext)context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, (ExecutionContext)context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, (ExecutionContext)context, default(T7));
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Runs only if the delegate returned normally; an exception from the delegate leaves
		// Result unchanged.
		ExecutionContextExtensions.Write<TResult>(Result, val9, (ExecutionContext)context);
	}

	/// <summary>
	/// Creates the object output owned by this node; this is the only assignment to Result.
	/// </summary>
	public SyncObjectFunctionProxyB()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
