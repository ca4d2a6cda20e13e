/*
 * Wraps a delegate of eight parameters as a graph node so that a ProtoFlux graph can invoke it.
 * Each Execute reads the eight inputs in order, Arg0 to Arg7, through
 * ExecutionContextExtensions.Evaluate. It then calls the delegate it is handed and, in the
 * function variants, writes the return value to Result. The classes ending in 0009 read Arg0 and
 * Arg3 through object inputs and the rest through value inputs; the classes ending in 000A use
 * object inputs for Arg1 and Arg3. Synchronous variants derive from DataModelMethodProxy, while
 * asynchronous ones derive from DataModelAsyncMethodProxy and await the delegate's task before
 * writing.
 */
using Elements.Core;
using Elements.Data;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using SkyFrost.Base;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Action proxy with no output port, so the delegate's effect is its only result. The constraints
/// mark T1, T2 and T4 to T7 as unmanaged, matching the ValueInput fields below. T0 and T3 have no
/// constraint and are read through ObjectInput.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0009<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// T0 and T3 carry no unmanaged constraint, and they are the two parameters of this class read
	/// through ObjectInput rather than ValueInput.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Receives the delegate to invoke and evaluates all eight inputs before calling it, so every
	/// input is read before the method body runs. Any exception thrown by the delegate propagates
	/// out of Execute.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// The third argument, default(T0), is passed to Evaluate as the fallback value; each
		// following line does the same for its own type.
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// Arguments are passed positionally, so ArgN always feeds the delegate's Nth parameter,
		// whether it came from a value port or an object port.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Same inputs as the action proxy above, but the delegate returns TResult. TResult is constrained
/// to unmanaged and is published through a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0009<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Readonly and assigned only in the constructor, so the port instance stays the same for the
	/// node's lifetime.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		TResult item = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Written only after the delegate returns; if the delegate throws, Result is not written
		// in this call. The value is passed by readonly reference through in.
		Result.Write(in item, context);
	}

	/// <summary>
	/// Creates the output port, passing this node to its constructor; the readonly field cannot be
	/// assigned anywhere else.
	/// </summary>
	public SyncValueFunctionProxy_0009()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Counterpart of the value function proxy for a TResult without the unmanaged constraint, so the
/// return goes to an ObjectOutput instead of a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0009<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Object-typed output, created in the constructor below with this node as its argument.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		TResult item = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(in item, context);
	}

	public SyncObjectFunctionProxy_0009()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Asynchronous action proxy: the delegate returns a Task, and the node has no output port.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0009<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// All eight Evaluate calls run before the first await, so the inputs are read synchronously as
	/// soon as Execute starts, not after any delay.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// Because of the await, Execute's task completes only when the delegate's task does, and a
		// faulted task rethrows here.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Async variant of the value function proxy: the delegate yields Task&lt;TResult&gt;, with TResult
/// unmanaged, and the result goes to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0009<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// The await unwraps the task's result. If the task faults or is canceled, the exception
		// surfaces here and Result is not written.
		TResult item = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(in item, context);
	}

	public AsyncValueFunctionProxy_0009()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Async function proxy for a TResult without the unmanaged constraint, so the result is written
/// through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0009<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// Result.Write below runs only after the await completes, and it uses the same context
		// object that was passed in when Execute began.
		TResult item = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(in item, context);
	}

	public AsyncObjectFunctionProxy_0009()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Second port layout of the same family: T0, T2 and T4 to T7 are unmanaged and read through
/// ValueInput, while T1 and T3 are unconstrained and read through ObjectInput. Execute is otherwise
/// identical to the 0009 action proxy.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_000A<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// Unlike the 0009 classes, Arg0 is a value port here and Arg1 is an object port, following the
	/// constraints on T0 and T1.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Evaluation still runs from Arg0 through Arg7 before the single call, so the different port
	/// layout does not change when inputs are read.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Value function proxy for the 000A layout; TResult is unmanaged and goes to a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_000A<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// Same flow as the other synchronous function proxies: read all eight inputs, call the
	/// delegate once, then write the single result.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		TResult item = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(in item, context);
	}

	public SyncValueFunctionProxy_000A()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Object function proxy for the 000A layout; TResult has no unmanaged constraint and is written
/// through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_000A<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// The delegate is called exactly once per Execute, and its return value is the only thing
		// written to Result.
		TResult item = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(in item, context);
	}

	/// <summary>
	/// Sets up the ObjectOutput owned by this node. Without this assignment the readonly Result
	/// would stay null, and the Write call in Execute would throw.
	/// </summary>
	public SyncObjectFunctionProxy_000A()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
