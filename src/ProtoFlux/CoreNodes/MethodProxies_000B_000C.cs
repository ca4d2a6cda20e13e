/*
 * Wraps seven-argument delegates as graph nodes. Each class pairs a sync or async base with an
 * Action, a Func or a Task-returning Func signature, and declares one input field per parameter.
 * Its Execute reads every input from the given context and then invokes the delegate once.
 * Parameters constrained to unmanaged types use ValueInput and the rest use ObjectInput: the _000B
 * classes read T2, T4, T5 and T6 as values, and the _000C classes read T0, T1, T4, T5 and T6 as
 * values. A result goes to a readonly output created in the constructor, which is a ValueOutput
 * when TResult is unmanaged and an ObjectOutput otherwise.
 */
#pragma warning disable CS0169
#pragma warning disable CS1591
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous function node for the _000B input layout; TResult has no unmanaged constraint, so
/// the result goes through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_000B<
	T0,
	T1,
	T2,
	T3,
	T4,
	T5,
	T6,
	TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
    where T2 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T6 : unmanaged
{
	/// <summary>
	/// Inputs are evaluated in field order Arg0 to Arg6 and passed by position, so each field's
	/// index must match the delegate parameter it feeds.
	/// </summary>
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	/// <summary>
	/// ValueInput appears only where the type parameter is constrained to unmanaged, which here is
	/// T2, while T0, T1 and T3 stay ObjectInput.
	/// </summary>
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	/// <summary>
	/// Readonly, so it is assigned only in the constructor, where this node is passed in as its
	/// owner.
	/// </summary>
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
		// The delegate runs only after all seven inputs have been evaluated; if any evaluation
		// throws, the method is never called and nothing is written.
		TResult tResult = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// The result is written back through the same context that the inputs were read from.
		Result.Write(tResult, context);
	}
	public SyncObjectFunctionProxy_000B()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Async counterpart with no result: the delegate returns a plain Task, so the node has no output
/// and only waits for completion.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_000B<
	T0,
	T1,
	T2,
	T3,
	T4,
	T5,
	T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>>
    where T2 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Awaiting keeps Execute's own task pending until the delegate's task completes, and an
		// exception from that task propagates out of Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}

/// <summary>
/// Shares its display name with AsyncObjectFunctionProxy_000B; the two differ only in whether
/// TResult is constrained to unmanaged, which selects ValueOutput over ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_000B<
	T0,
	T1,
	T2,
	T3,
	T4,
	T5,
	T6,
	TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
    where T2 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T6 : unmanaged
    where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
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
		// The value is written only after the task completes; if the task faults, the exception
		// leaves Execute before Result is written.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// context is the method parameter, so after the await the write still uses the same
		// context as the input reads.
		Result.Write(val, context);
	}
	public AsyncValueFunctionProxy_000B()
	{
		// ValueOutput is used here because this class constrains TResult to unmanaged, matching
		// the value-typed inputs.
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Same flow as AsyncValueFunctionProxy_000B, but TResult is unconstrained, so the awaited result
/// goes through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_000B<
	T0,
	T1,
	T2,
	T3,
	T4,
	T5,
	T6,
	TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
    where T2 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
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
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// Reached only when the awaited task completes without an exception.
		Result.Write(val, context);
	}
	public AsyncObjectFunctionProxy_000B()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Synchronous node with no result for the _000C layout: T0, T1, T4, T5 and T6 are unmanaged and
/// come through ValueInput, while T2 and T3 use ObjectInput.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_000C<
	T0,
	T1,
	T2,
	T3,
	T4,
	T5,
	T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	/// <summary>
	/// For example, with T2 = string and T3 = object both come through ObjectInput, while an int T0
	/// would come through ValueInput.
	/// </summary>
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// The delegate returns void, so Execute finishes as soon as the call returns and has
		// nothing to write.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}

/// <summary>
/// TResult is unmanaged here as well as the value inputs, so the result is written to a
/// ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_000C<
	T0,
	T1,
	T2,
	T3,
	T4,
	T5,
	T6,
	TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T6 : unmanaged
    where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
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
		// The delegate is invoked exactly once per Execute, and its return value goes straight to
		// Result.
		TResult tResult = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(tResult, context);
	}
	public SyncValueFunctionProxy_000C()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Same _000C input layout as SyncValueFunctionProxy_000C, but TResult is unconstrained, so the
/// result uses an ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_000C<
	T0,
	T1,
	T2,
	T3,
	T4,
	T5,
	T6,
	TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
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
		TResult tResult = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(tResult, context);
	}
	public SyncObjectFunctionProxy_000C()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Async _000C variant with no result; Execute's task completes only when the delegate's task does.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_000C<
	T0,
	T1,
	T2,
	T3,
	T4,
	T5,
	T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}

/// <summary>
/// Async _000C function whose TResult is unmanaged, writing the awaited value to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_000C<
	T0,
	T1,
	T2,
	T3,
	T4,
	T5,
	T6,
	TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T6 : unmanaged
    where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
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
		// All arguments are read into locals before the await, so input changes while the task
		// runs do not affect this call's arguments.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val, context);
	}
	public AsyncValueFunctionProxy_000C()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Async _000C function with an unconstrained TResult, so the awaited result goes through an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_000C<
	T0,
	T1,
	T2,
	T3,
	T4,
	T5,
	T6,
	TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
    where T0 : unmanaged
    where T1 : unmanaged
    where T4 : unmanaged
    where T5 : unmanaged
    where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	/// <summary>
	/// Created in the constructor with this node as owner; because it is readonly, it cannot be
	/// replaced after construction.
	/// </summary>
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
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// The final step, which runs only after the awaited task completes successfully.
		Result.Write(val, context);
	}
	public AsyncObjectFunctionProxy_000C()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
