/*
 * Wraps a delegate with six parameters as a ProtoFlux node, with one input per parameter and, for
 * functions, one output for the return value. When the base proxy calls Execute with a delegate
 * and a context, the inputs are read from Arg0 to Arg5 and the delegate is invoked with them. For
 * functions, the return value is then written to Result in the same context. Type parameters
 * constrained to unmanaged are read through ValueInput, and unmanaged results go to ValueOutput;
 * every other slot uses ObjectInput or ObjectOutput. The suffixes _V2, _V01 and _V1 differ in
 * which slots are value inputs: slot 2, slots 0 and 1, or slot 1 alone.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Awaits a Task&lt;TResult&gt; delegate whose third parameter and result are unmanaged, so Arg2
/// and Result are value ports and the other five arguments are object ports. Three other classes
/// here share the display name "Async Function Proxy", so the name alone does not tell which port
/// layout a node has.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_V2<T0, T1, T2, T3, T4, T5, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>>> where T2 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// The six input fields map by position onto the delegate's parameters. Reordering or retyping
	/// them changes which value reaches which parameter.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	/// <summary>
	/// Arg2 is the only ValueInput in this class, as the T2 : unmanaged constraint requires; the
	/// other inputs carry any type through ObjectInput.
	/// </summary>
	public global::ProtoFlux.Core.ValueInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	/// <summary>
	/// Readonly and set once in the constructor, so each instance has one result output for its
	/// whole life.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	/// <summary>
	/// Called by DataModelAsyncMethodProxy with the delegate to run. The returned Task completes
	/// only after the delegate's task has finished and its result has been written.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		// All six inputs are evaluated in field order before the first await, so their values come
		// from the context as it stood when Execute started. Each Evaluate call is given
		// default(T), which is null for reference types and zero-filled for unmanaged ones.
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// If the delegate throws, or its task faults or is cancelled, the exception leaves through
		// the Task that Execute returns and the Write below is skipped for this run. A null method
		// throws NullReferenceException here, as does a null Task returned by the delegate.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		// Runs only after the await resumes, and writes into the same context the inputs were read
		// from.
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, result, context);
	}

	public AsyncValueFunctionProxy_V2()
	{
		// Passing this ties the output to its owning node; the field is readonly, so this
		// constructor is the only place it can be set.
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Same flow and input layout as AsyncValueFunctionProxy_V2, but TResult is unconstrained, so the
/// awaited value goes out through an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_V2<T0, T1, T2, T3, T4, T5, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>>> where T2 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ValueInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	/// <summary>
	/// ObjectOutput instead of ValueOutput is the only structural difference from the value variant
	/// above.
	/// </summary>
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// Example: a delegate whose task completes with the string "ok" sets result to "ok", which
		// is then written to Result. A null result is passed to Write unchanged.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, result, context);
	}

	public AsyncObjectFunctionProxy_V2()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Calls an Action that returns nothing, with T0 and T1 unmanaged: Arg0 and Arg1 are value inputs
/// and Arg2 to Arg5 are object inputs. With no output port, the node's only effect is whatever the
/// delegate does.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_V01<T0, T1, T2, T3, T4, T5> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T1 : unmanaged
{
	/// <summary>
	/// ValueInput for Arg0 and Arg1 follows from the unmanaged constraints on T0 and T1.
	/// </summary>
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	/// <summary>
	/// Synchronous: the delegate runs to completion before Execute returns, and any exception from
	/// it propagates straight out of Execute.
	/// </summary>
	protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		// The statements read Arg0 to Arg5 in order, which matters only if evaluating one input
		// has effects that a later input sees.
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// Nothing is read back from the Action; a null method throws NullReferenceException at
		// this call.
		method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}

/// <summary>
/// The synchronous function form of the _V01 layout: Arg0, Arg1 and the result are unmanaged, so
/// all three use value ports. Execute reads the inputs, calls the Func and writes its return value,
/// all before returning.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_V01<T0, T1, T2, T3, T4, T5, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	/// <summary>
	/// Result holds an unmanaged value, so it is a ValueOutput, created once per node in the
	/// constructor.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// If the Func throws, control leaves before Write, so Result is not written for this run.
		TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5);
		// Example: a Func that adds its two int inputs, given Arg0 = 2 and Arg1 = 3, returns 5,
		// and 5 is written to Result.
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, result, context);
	}

	/// <summary>
	/// The constructor only creates the output; the inputs are public fields that the constructor
	/// leaves untouched.
	/// </summary>
	public SyncValueFunctionProxy_V01()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Same as SyncValueFunctionProxy_V01 except that TResult is unconstrained, so the return value
/// goes to an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_V01<T0, T1, T2, T3, T4, T5, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	/// <summary>
	/// ObjectOutput accepts reference-typed results, which the ValueOutput in the value variant
	/// cannot carry.
	/// </summary>
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// Whatever the Func returns, null included, is handed to Write below without any check.
		TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, result, context);
	}

	public SyncObjectFunctionProxy_V01()
	{
		// Binds the output to this node, in the same way as the other function proxies.
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Awaits a Func that returns a non-generic Task, using the _V01 input layout. With no output,
/// completion of the Task that Execute returns is the only sign that the delegate finished.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_V01<T0, T1, T2, T3, T4, T5> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task>> where T0 : unmanaged where T1 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	/// <summary>
	/// Async counterpart of SyncMethodProxy_V01: the same inputs, but the delegate's Task is
	/// awaited before Execute completes.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// Faults and cancellation of the delegate's Task reach the caller of Execute through the
		// await; a null Task throws NullReferenceException here.
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}

/// <summary>
/// The _V01 counterpart of AsyncValueFunctionProxy_V2: the value ports are Arg0, Arg1 and Result,
/// not Arg2 and Result.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_V01<T0, T1, T2, T3, T4, T5, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		// As in the other async proxies, every input is read before the delegate starts, so values
		// that change in the context while the task runs are not seen by this call.
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// The await suspends Execute until the delegate's task completes; a faulted task skips the
		// Write that follows.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, result, context);
	}

	public AsyncValueFunctionProxy_V01()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}

/// <summary>
/// The _V01 counterpart of AsyncObjectFunctionProxy_V2: Arg0 and Arg1 are value inputs, and the
/// unconstrained result uses an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_V01<T0, T1, T2, T3, T4, T5, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T1 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// Example: a delegate whose task completes with an object is awaited here, and that same
		// object reference is written to Result below.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, result, context);
	}

	public AsyncObjectFunctionProxy_V01()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Method Proxy with the _V1 layout: only T1 is unmanaged, so Arg1 is the single value input and
/// the other five slots are object inputs.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_V1<T0, T1, T2, T3, T4, T5> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5>> where T1 : unmanaged
{
	/// <summary>
	/// Arg0 is an ObjectInput here, unlike in the _V01 classes, because T0 is unconstrained.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// Runs synchronously; an exception from the Action propagates out of Execute.
		method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}

/// <summary>
/// The _V1 function form with an unmanaged result: Arg1 and Result are the only value ports.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_V1<T0, T1, T2, T3, T4, T5, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// The return value is written only if the Func returns normally.
		TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, result, context);
	}

	public SyncValueFunctionProxy_V1()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}

/// <summary>
/// The least constrained synchronous function here: only T1 must be unmanaged, so every other
/// argument and the result may be a reference type.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_V1<T0, T1, T2, T3, T4, T5, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5);
		// Writes into the same context that supplied the inputs, before Execute returns.
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, result, context);
	}

	public SyncObjectFunctionProxy_V1()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Async method form of the _V1 layout: Arg1 is the only value input, and the node has no output.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_V1<T0, T1, T2, T3, T4, T5> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task>> where T1 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	/// <summary>
	/// Inputs are evaluated before the delegate runs, and Execute completes when the delegate's
	/// Task completes.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context, default(T5));
		// Any fault or cancellation of the awaited Task surfaces through the Task that Execute
		// returns; a null Task throws NullReferenceException here.
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
