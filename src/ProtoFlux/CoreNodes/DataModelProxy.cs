/*
 * Exposes a delegate with six parameters as a ProtoFlux node, in several variants: synchronous or
 * asynchronous, with no result or with a value or object result. Each variant's Execute receives
 * the delegate as a parameter, reads Arg0 through Arg5 from the given context, calls the delegate
 * with them, and writes any return value to the Result output. Parameters constrained to unmanaged
 * are read through ValueInput ports and the rest through ObjectInput ports. The suffixes 000B,
 * 000C and 000D mark three patterns of which positions are value-typed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Async function variant with value ports at positions 2, 4 and 5, and object ports at 0, 1 and 3.
/// Its result type is unmanaged, so it uses a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_000B<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// ObjectInput because T0 has no unmanaged constraint in this variant; reference types and
	/// unconstrained generics take this port kind.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	/// <summary>
	/// ValueInput is paired only with type parameters constrained to unmanaged; changing T2's
	/// constraint means changing this port type too.
	/// </summary>
	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	/// <summary>
	/// Readonly, so it can only be assigned in the constructor, which binds it to this node.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// Awaits the delegate's task before writing, so Result is not written until the task has
	/// completed.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Inputs are read in order 0 to 5, all before the call. Each passes default(T) as its
		// second argument, which is zero or false for value types and null for references.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		// If the task faults or is cancelled, the await rethrows and the following Write is
		// skipped, leaving Result unwritten for this run.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		// The write goes into the same context the inputs were read from, so readers of Result see
		// the value only through that context.
		Result.Write(result, context);
	}

	/// <summary>
	/// Creates the output with this node as its owner; without it Result would stay null and the
	/// Write in Execute would throw.
	/// </summary>
	public AsyncValueFunctionProxy_000B()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same 000B port layout as the value variant, but TResult is unconstrained, so the result leaves
/// through an ObjectOutput and may be null.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_000B<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	/// <summary>
	/// ObjectOutput rather than ValueOutput because TResult carries no unmanaged constraint here.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		// The awaited result is written even when it is null; no check is made.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(result, context);
	}

	public AsyncObjectFunctionProxy_000B()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Synchronous action with the 000C layout: value ports at 0, 1, 4 and 5, and object ports at 2 and
/// 3. It returns nothing, so it declares no output.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_000C<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		// The delegate's return is void, so the node's only effect is whatever the call itself
		// does. Any exception it throws passes to the caller of Execute.
		method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>
/// Example: with &lt;int, float, string, object, bool, byte, double&gt;, Arg0, Arg1, Arg4 and Arg5
/// are ValueInputs, Arg2 and Arg3 are ObjectInputs, and Result is a ValueOutput&lt;double&gt;.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_000C<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		// The call runs on the calling thread, and Write below follows it directly; if the call
		// throws, Result is not written.
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_000C()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Synchronous 000C function whose unconstrained TResult is written through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_000C<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	/// <summary>
	/// Created in the constructor, like the other Result fields, with this node as owner.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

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

	public SyncObjectFunctionProxy_000C()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Asynchronous action with the 000C layout and no result. Execute completes when the delegate's
/// task completes.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_000C<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		// Awaiting the task passes any fault on to the Task that Execute returns, instead of
		// dropping it.
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>
/// Asynchronous 000C function with an unmanaged result, written through a ValueOutput once the task
/// finishes.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_000C<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	/// <summary>
	/// Holds the awaited value, not the Task; the Task itself is never exposed on an output.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(result, context);
	}

	public AsyncValueFunctionProxy_000C()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Asynchronous 000C function whose unconstrained result is written through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_000C<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		// The await is the only suspension point, so every input has been read before control
		// returns to the caller.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(result, context);
	}

	public AsyncObjectFunctionProxy_000C()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Synchronous action with the 000D layout: value ports at 1, 4 and 5, and object ports at 0, 2 and
/// 3.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_000D<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	/// <summary>
	/// Reads the same kind of inputs as the other variants; only the port kinds at positions 0 and
	/// 1 differ from 000C.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
	{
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
/// Synchronous 000D function with an unmanaged result written through a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_000D<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		// The result is stored in a local before writing, so the delegate runs once per Execute.
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_000D()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Synchronous 000D function whose result type is unconstrained and goes through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_000D<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
		// Writes the returned reference as is; a null return is written as null.
		Result.Write(value, context);
	}

	/// <summary>
	/// Creates Result with this node as owner, so it is non-null before any Execute runs.
	/// </summary>
	public SyncObjectFunctionProxy_000D()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
