/*
 * Defines graph nodes that call a supplied seven-parameter delegate. Each Execute reads Arg0
 * through Arg6 from the given context in order, passes them to the delegate and, in function
 * variants, writes the returned value to Result. Parameters constrained to unmanaged are fed
 * through ValueInput and the rest through ObjectInput, so classes sharing a numeric suffix share
 * one layout of value and object inputs. Sync variants derive from DataModelMethodProxy and call
 * the delegate directly, while async variants derive from DataModelAsyncMethodProxy and await the
 * returned Task before any write.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// In this layout Arg0 and Arg3 are object inputs and Arg1, Arg2, Arg4, Arg5 and Arg6 are value
/// inputs. TResult must be unmanaged to fit a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0009<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	/// <summary>
	/// Readonly and created in the constructor with this node passed in, so each instance gets its
	/// output once and it cannot be replaced afterwards.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		// All seven inputs are evaluated before the delegate runs and before the first await. They
		// therefore read the context as it stands when execution starts, even if the delegate
		// ignores some of them.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// If the awaited task faults or is cancelled, the exception leaves Execute at the await
		// and Result is not written. Otherwise the value is written with the same context that
		// supplied the inputs.
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public AsyncValueFunctionProxy_0009()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same inputs and call path as the value variant above, but TResult has no constraint and goes to
/// an ObjectOutput, so any type, including reference types, can be returned.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0009<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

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
		// The write waits on the task, so Result changes only after the delegate's asynchronous
		// work has finished.
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public AsyncObjectFunctionProxy_0009()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// In this layout Arg0, Arg2, Arg4, Arg5 and Arg6 are value inputs and Arg1 and Arg3 are object
/// inputs. It wraps an Action, so the node has no output and only the delegate's side effects
/// remain.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_000A<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		// Inputs are read in declaration order, starting with Arg0, and the delegate is called
		// synchronously only after the last one.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Any exception from the delegate propagates out of Execute as is.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Sync value function for the Arg0-value, Arg1-object layout. There is no await between reading
/// the inputs and writing Result, so both happen in one call.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_000A<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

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
		Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public SyncValueFunctionProxy_000A()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Object-result counterpart of the previous class. TResult is unconstrained and is written to an
/// ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_000A<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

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
		Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public SyncObjectFunctionProxy_000A()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// The delegate returns a non-generic Task, so there is nothing to write. Execute's task completes
/// only when the delegate's task does, and a fault in it surfaces from the await.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_000A<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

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
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Async value function for the Arg0-value, Arg1-object layout. For example, if the delegate's task
/// returns 5 after a delay, Result receives 5 only when the await resumes, not when Execute is
/// first entered.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_000A<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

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
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public AsyncValueFunctionProxy_000A()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same as the class above, except that TResult is unconstrained and goes to an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_000A<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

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
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public AsyncObjectFunctionProxy_000A()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// In this layout Arg0, Arg1 and Arg3 are object inputs and Arg2, Arg4, Arg5 and Arg6 are value
/// inputs. T0 and T1 therefore carry no unmanaged constraint.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_000B<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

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
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Value function for the same layout. TResult stays unmanaged because Result is a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_000B<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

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
		// Result is written only if the delegate returns normally; a throw skips the write.
		Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public SyncValueFunctionProxy_000B()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
