/*
 * Exposes delegates with eight parameters as graph nodes: each class holds one input per
 * parameter, evaluates them against the execution context, calls the delegate it is given and, for
 * function variants, writes the return value to its output. Unmanaged type parameters are read
 * through ValueInput and the rest through ObjectInput, so each class pins down which positions are
 * value-typed by its constraints. The async variants await the returned Task before anything is
 * written. The _0064 classes read T0 as a value and the _0065 classes read T0 as an object; the
 * other positions match.
 */
using System;
using System.Buffers;
using System.Threading.Tasks;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Awaits a delegate returning a plain Task, so it has no output; T0, T1, T3, T4 and T7 must be
/// unmanaged because they are read through ValueInput.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0064<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// C# evaluates the arguments left to right, so Arg0 through Arg7 are all read, each with
		// default(T) supplied alongside the context, before the delegate runs. The node's Task
		// completes only when the delegate's Task does, and a fault in it propagates out of
		// Execute.
		await method(Arg0.Evaluate(context, default(T0)), Arg1.Evaluate(context, default(T1)), Arg2.Evaluate(context, default(T2)), Arg3.Evaluate(context, default(T3)), Arg4.Evaluate(context, default(T4)), Arg5.Evaluate(context, default(T5)), Arg6.Evaluate(context, default(T6)), Arg7.Evaluate(context, default(T7)));
	}
}

/// <summary>
/// Like the async method proxy but the delegate yields Task&lt;TResult&gt;; TResult is also
/// constrained to unmanaged so the result can go to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0064<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Readonly, so it can only be assigned in the constructor, which binds it to this node.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Write runs after the await resumes and uses the same context that fed the inputs; if the
		// awaited task throws, Write is never reached and the output is left as it was.
		Result.Write(await method(Arg0.Evaluate(context, default(T0)), Arg1.Evaluate(context, default(T1)), Arg2.Evaluate(context, default(T2)), Arg3.Evaluate(context, default(T3)), Arg4.Evaluate(context, default(T4)), Arg5.Evaluate(context, default(T5)), Arg6.Evaluate(context, default(T6)), Arg7.Evaluate(context, default(T7))), context);
	}

	public AsyncValueFunctionProxy_0064()
	{
		// Passing this ties the output to this node instance; each instance gets its own output.
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Differs from the value variant only in TResult having no unmanaged constraint, which lets it
/// return reference types such as string through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0064<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// The output is written once, after the delegate's Task<TResult> completes; a cancelled or
		// faulted task skips the write by throwing from the await.
		Result.Write(await method(Arg0.Evaluate(context, default(T0)), Arg1.Evaluate(context, default(T1)), Arg2.Evaluate(context, default(T2)), Arg3.Evaluate(context, default(T3)), Arg4.Evaluate(context, default(T4)), Arg5.Evaluate(context, default(T5)), Arg6.Evaluate(context, default(T6)), Arg7.Evaluate(context, default(T7))), context);
	}

	public AsyncObjectFunctionProxy_0064()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Synchronous counterpart taking an Action; T0 is read through ObjectInput, so only T1, T3, T4 and
/// T7 must be unmanaged. For example, with T0 as string and T1 as int, Arg0 is
/// ObjectInput&lt;string&gt; and Arg1 is ValueInput&lt;int&gt;.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0065<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Runs entirely on the calling thread: the eight inputs are evaluated in order and the action
	/// is invoked at once, so an exception from it leaves Execute directly.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		method(Arg0.Evaluate(context, default(T0)), Arg1.Evaluate(context, default(T1)), Arg2.Evaluate(context, default(T2)), Arg3.Evaluate(context, default(T3)), Arg4.Evaluate(context, default(T4)), Arg5.Evaluate(context, default(T5)), Arg6.Evaluate(context, default(T6)), Arg7.Evaluate(context, default(T7)));
	}
}

/// <summary>
/// Synchronous function whose TResult must be unmanaged; for example a float result goes through
/// ValueOutput&lt;float&gt;.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0065<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		// The delegate's return value is written in the same call; nothing is written if the
		// delegate throws.
		Result.Write(method(Arg0.Evaluate(context, default(T0)), Arg1.Evaluate(context, default(T1)), Arg2.Evaluate(context, default(T2)), Arg3.Evaluate(context, default(T3)), Arg4.Evaluate(context, default(T4)), Arg5.Evaluate(context, default(T5)), Arg6.Evaluate(context, default(T6)), Arg7.Evaluate(context, default(T7))), context);
	}

	public SyncValueFunctionProxy_0065()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Synchronous function with an unconstrained TResult, read out through ObjectOutput, so results
/// such as string fit here rather than in the value variant.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0065<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		Result.Write(method(Arg0.Evaluate(context, default(T0)), Arg1.Evaluate(context, default(T1)), Arg2.Evaluate(context, default(T2)), Arg3.Evaluate(context, default(T3)), Arg4.Evaluate(context, default(T4)), Arg5.Evaluate(context, default(T5)), Arg6.Evaluate(context, default(T6)), Arg7.Evaluate(context, default(T7))), context);
	}

	public SyncObjectFunctionProxy_0065()
	{
		// Assigned in the constructor because the field is readonly and the output needs this node
		// as its owner.
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Same as the _0064 async method proxy except that T0 is an ObjectInput, so T0 has no unmanaged
/// constraint.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0065<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// All eight inputs are read before the first await, so their values reflect the context at
		// the moment Execute starts.
		await method(Arg0.Evaluate(context, default(T0)), Arg1.Evaluate(context, default(T1)), Arg2.Evaluate(context, default(T2)), Arg3.Evaluate(context, default(T3)), Arg4.Evaluate(context, default(T4)), Arg5.Evaluate(context, default(T5)), Arg6.Evaluate(context, default(T6)), Arg7.Evaluate(context, default(T7)));
	}
}

/// <summary>
/// Async function with T0 as an object and an unmanaged TResult written through ValueOutput once
/// the task finishes.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0065<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// The awaited value is written with the context passed to Execute, after every input has
		// already been evaluated.
		Result.Write(await method(Arg0.Evaluate(context, default(T0)), Arg1.Evaluate(context, default(T1)), Arg2.Evaluate(context, default(T2)), Arg3.Evaluate(context, default(T3)), Arg4.Evaluate(context, default(T4)), Arg5.Evaluate(context, default(T5)), Arg6.Evaluate(context, default(T6)), Arg7.Evaluate(context, default(T7))), context);
	}

	public AsyncValueFunctionProxy_0065()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Async function with T0 as an object and an unconstrained TResult, written through ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0065<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Awaits the delegate, then writes its result; a fault in the task propagates before the
		// write.
		Result.Write(await method(Arg0.Evaluate(context, default(T0)), Arg1.Evaluate(context, default(T1)), Arg2.Evaluate(context, default(T2)), Arg3.Evaluate(context, default(T3)), Arg4.Evaluate(context, default(T4)), Arg5.Evaluate(context, default(T5)), Arg6.Evaluate(context, default(T6)), Arg7.Evaluate(context, default(T7))), context);
	}

	public AsyncObjectFunctionProxy_0065()
	{
		// Gives this instance its own ObjectOutput bound to the node.
		Result = new ObjectOutput<TResult>(this);
	}
}
