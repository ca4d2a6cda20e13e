/*
 * Node classes that let a flux graph call a delegate of eight parameters, reading each argument
 * from a node input and, for functions, writing the return value to a node output. Parameters
 * constrained to unmanaged are read through value inputs. Unconstrained parameters are read
 * through object inputs. Sync variants derive from DataModelMethodProxy and call the delegate
 * directly. Async variants derive from DataModelAsyncMethodProxy and await the returned task. In
 * every Execute all eight inputs are evaluated in order Arg0 to Arg7 before the delegate runs, and
 * any result is written only after the call returns.
 */
using System;
using System.Reflection.Emit;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;


/// <summary>
/// Calls an action whose parameters 0–3, 5 and 6 are unmanaged and read as values, while 4 and 7
/// have no constraint and are read as objects. Nothing is written back, so the node has no output.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0090<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>  where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	/// <summary>
	/// T4 has no unmanaged constraint, so it must come through an ObjectInput rather than a
	/// ValueInput.
	/// </summary>
	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Receives the delegate from the base proxy, gathers the eight arguments from the graph under
	/// the same context, then invokes the delegate synchronously.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// Value inputs are evaluated with default(T) supplied as the second argument, so for an
		// int parameter that value is 0.
		T0 arg0 = Arg0.Evaluate(context, default(T0));

		T1 arg1 = Arg1.Evaluate(context, default(T1));

		T2 arg2 = Arg2.Evaluate(context, default(T2));

		T3 arg3 = Arg3.Evaluate(context, default(T3));

		// Object inputs take no default argument; whatever Evaluate yields for T4 is passed to the
		// delegate as is.
		T4 arg4 = Arg4.Evaluate(context);

		T5 arg5 = Arg5.Evaluate(context, default(T5));

		T6 arg6 = Arg6.Evaluate(context, default(T6));

		T7 arg7 = Arg7.Evaluate(context);
		// If the delegate throws, the exception propagates out of Execute.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Same argument layout as the method proxy above, but the delegate returns TResult. TResult is
/// constrained to unmanaged, so it is published through a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0090<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>  where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Readonly, so it can only be created in the constructor; the output is bound to this node
	/// there.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context);
		// The result exists only after the call succeeds, so an exception here leaves Result
		// unwritten for this run.
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Publishes the returned value under the same context that supplied the inputs.
		Result.Write(val9, context);
	}

	/// <summary>
	/// Creates the output with this node as its owner; this is the only place Result can be
	/// assigned.
	/// </summary>
	public SyncValueFunctionProxy_0090()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Function proxy for a TResult without the unmanaged constraint, so the return value goes through
/// an ObjectOutput instead of a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0090<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>  where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Object counterpart of the value output used when TResult is unmanaged.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context);
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, context);
	}

	public SyncObjectFunctionProxy_0090()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Async form of the eight-argument method proxy. The delegate returns a Task, and Execute
/// completes only when that task does.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0090<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>  where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// The arguments are read before the delegate starts, so they reflect the graph state at that
	/// moment and not after the await.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));

		T1 arg1 = Arg1.Evaluate(context, default(T1));

		T2 arg2 = Arg2.Evaluate(context, default(T2));

		T3 arg3 = Arg3.Evaluate(context, default(T3));

		T4 arg4 = Arg4.Evaluate(context);

		T5 arg5 = Arg5.Evaluate(context, default(T5));

		T6 arg6 = Arg6.Evaluate(context, default(T6));

		T7 arg7 = Arg7.Evaluate(context);
		// Awaiting makes a faulted or cancelled task surface as an exception from Execute instead
		// of being dropped.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Async function proxy for an unmanaged TResult. It awaits Task&lt;TResult&gt; and publishes the
/// result through a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0090<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>  where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context);
		// The write below runs only after the task finishes successfully. A faulted task throws at
		// this await and skips the write.
		TResult val9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Written with the context that was passed into Execute, which remains in use across the
		// await.
		Result.Write(val9, context);
	}

	public AsyncValueFunctionProxy_0090()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Async function proxy whose TResult is unconstrained. The awaited result goes to an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0090<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>  where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context);
		// Same ordering rule as the value variant: first await, then write, and nothing is written
		// if the task fails.
		TResult val9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, context);
	}

	public AsyncObjectFunctionProxy_0090()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Variant in which parameter 0 is also unconstrained. Parameters 0, 4 and 7 are read as objects,
/// and 1–3, 5 and 6 as values.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0091<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>  where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// T0 lacks the unmanaged constraint here, so Arg0 is an ObjectInput.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// No default argument is given, unlike the value inputs that follow.
		T0 arg0 = Arg0.Evaluate(context);

		T1 arg1 = Arg1.Evaluate(context, default(T1));

		T2 arg2 = Arg2.Evaluate(context, default(T2));

		T3 arg3 = Arg3.Evaluate(context, default(T3));

		T4 arg4 = Arg4.Evaluate(context);

		T5 arg5 = Arg5.Evaluate(context, default(T5));

		T6 arg6 = Arg6.Evaluate(context, default(T6));

		T7 arg7 = Arg7.Evaluate(context);
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Function proxy with the same mixed layout and an unmanaged TResult, which is written to a
/// ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0091<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>  where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context);
		// Arguments are passed in declaration order, so swapping input fields would reorder the
		// delegate's parameters.
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, context);
	}

	public SyncValueFunctionProxy_0091()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Function proxy with the same mixed layout and an unconstrained TResult, which is written to an
/// ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0091<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>  where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context);
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Executed only after the function returns normally.
		Result.Write(val9, context);
	}

	/// <summary>
	/// Binds the readonly result output to this node when the node is constructed.
	/// </summary>
	public SyncObjectFunctionProxy_0091()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
