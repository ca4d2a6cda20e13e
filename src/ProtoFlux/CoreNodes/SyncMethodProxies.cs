/*
 * Wraps seven-parameter delegates as ProtoFlux nodes: when Execute is called with a delegate, it
 * reads the seven input ports in order Arg0 to Arg6, calls the delegate with them and, in the
 * function variants, writes the return value to a Result port. The _0067 and _0068 groups differ
 * only in which parameters must be unmanaged; those parameters get ValueInput ports and the rest
 * get ObjectInput ports. Each function comes in two forms: an unmanaged TResult uses a
 * ValueOutput, any other TResult uses an ObjectOutput. The async variants await the returned task
 * before writing Result.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using Elements.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Calls an Action with no return value. T3 and T4 must be unmanaged, so Arg3 and Arg4 are Value
/// ports and the other five are Object ports.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0067<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T3 : unmanaged where T4 : unmanaged
{
	/// <summary>
	/// All seven inputs are read before the call, so the delegate gets one set of values taken
	/// together. Each Evaluate call passes default(Tn) as its second argument.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default);
		T1 arg1 = Arg1.Evaluate(context, default);
		T2 arg2 = Arg2.Evaluate(context, default);
		T3 arg3 = Arg3.Evaluate(context, default);
		T4 arg4 = Arg4.Evaluate(context, default);
		T5 arg5 = Arg5.Evaluate(context, default);
		T6 arg6 = Arg6.Evaluate(context, default);
		// If the delegate throws, the exception leaves Execute, because nothing here catches it.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}

	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	/// <summary>
	/// The port kind must match the class constraints. Changing a constraint on T3 or T4 means
	/// changing the port type too.
	/// </summary>
	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;
}

/// <summary>
/// The value-result form needs TResult to be unmanaged. For example, a Func returning int uses this
/// class and a ValueOutput&lt;int&gt;, while one returning string needs the Object form below.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0067<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public SyncValueFunctionProxy_0067()
	{
		// The port is created in the constructor with this node as its owner, and Result is
		// readonly, so the instance never changes after construction.
		Result = new ValueOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default);
		T1 arg1 = Arg1.Evaluate(context, default);
		T2 arg2 = Arg2.Evaluate(context, default);
		T3 arg3 = Arg3.Evaluate(context, default);
		T4 arg4 = Arg4.Evaluate(context, default);
		T5 arg5 = Arg5.Evaluate(context, default);
		T6 arg6 = Arg6.Evaluate(context, default);
		// The result is written only after the call returns normally. If the delegate throws, the
		// Result port is not written by this run.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val, context);
	}

	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;
}

/// <summary>
/// This class matches the one above, except that TResult has no constraint and the result goes to
/// an ObjectOutput, so reference types and other non-unmanaged results are allowed.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0067<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T3 : unmanaged where T4 : unmanaged
{
	public SyncObjectFunctionProxy_0067()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default);
		T1 arg1 = Arg1.Evaluate(context, default);
		T2 arg2 = Arg2.Evaluate(context, default);
		T3 arg3 = Arg3.Evaluate(context, default);
		T4 arg4 = Arg4.Evaluate(context, default);
		T5 arg5 = Arg5.Evaluate(context, default);
		T6 arg6 = Arg6.Evaluate(context, default);
		// The result is written even if it is null, because no check comes before Write.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val, context);
	}

	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;
}

/// <summary>
/// This is the awaitable form of the _0067 method proxy. The delegate must return a Task, and it
/// plugs into the async base class.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0067<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T3 : unmanaged where T4 : unmanaged
{
	/// <summary>
	/// The arguments are read synchronously, before the first await, so their values are fixed when
	/// the call starts and not when the task finishes.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default);
		T1 arg1 = Arg1.Evaluate(context, default);
		T2 arg2 = Arg2.Evaluate(context, default);
		T3 arg3 = Arg3.Evaluate(context, default);
		T4 arg4 = Arg4.Evaluate(context, default);
		T5 arg5 = Arg5.Evaluate(context, default);
		T6 arg6 = Arg6.Evaluate(context, default);
		// Execute completes only when the returned task does, and a fault in that task is rethrown
		// here.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}

	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;
}

/// <summary>
/// Unmanaged TResult taken from a Task&lt;TResult&gt;, written to a ValueOutput once the task
/// completes.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0067<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public AsyncValueFunctionProxy_0067()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default);
		T1 arg1 = Arg1.Evaluate(context, default);
		T2 arg2 = Arg2.Evaluate(context, default);
		T3 arg3 = Arg3.Evaluate(context, default);
		T4 arg4 = Arg4.Evaluate(context, default);
		T5 arg5 = Arg5.Evaluate(context, default);
		T6 arg6 = Arg6.Evaluate(context, default);
		// The value comes from the completed task. If the task faults or is cancelled, the
		// exception is rethrown here and the next line does not run.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// This write happens after the await, so it can run after an unknown delay.
		Result.Write(val, context);
	}

	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;
}

/// <summary>
/// Async form with an unconstrained TResult. Any result type that is not unmanaged must use this
/// class.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0067<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T3 : unmanaged where T4 : unmanaged
{
	public AsyncObjectFunctionProxy_0067()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default);
		T1 arg1 = Arg1.Evaluate(context, default);
		T2 arg2 = Arg2.Evaluate(context, default);
		T3 arg3 = Arg3.Evaluate(context, default);
		T4 arg4 = Arg4.Evaluate(context, default);
		T5 arg5 = Arg5.Evaluate(context, default);
		T6 arg6 = Arg6.Evaluate(context, default);
		// As in the value form, the result is written only after the awaited task completes
		// successfully.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val, context);
	}

	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;
}

/// <summary>
/// In the _0068 group, T0, T1, T2 and T4 must be unmanaged, so those four use Value ports and T3,
/// T5 and T6 use Object ports.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0068<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged
{
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		// The evaluation order is still Arg0 through Arg6, whatever kind each port is.
		T0 arg0 = Arg0.Evaluate(context, default);
		T1 arg1 = Arg1.Evaluate(context, default);
		T2 arg2 = Arg2.Evaluate(context, default);
		T3 arg3 = Arg3.Evaluate(context, default);
		T4 arg4 = Arg4.Evaluate(context, default);
		T5 arg5 = Arg5.Evaluate(context, default);
		T6 arg6 = Arg6.Evaluate(context, default);
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}

	/// <summary>
	/// These three fields are Value ports, unlike Arg0 to Arg2 in the _0067 classes, which are
	/// Object ports.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	/// <summary>
	/// Arg3 is an Object port here because T3 has no constraint in this group.
	/// </summary>
	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;
}

/// <summary>
/// This node can be used only when T0, T1, T2, T4 and TResult are all unmanaged. A non-unmanaged
/// result needs the Object form that follows.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0068<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public SyncValueFunctionProxy_0068()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default);
		T1 arg1 = Arg1.Evaluate(context, default);
		T2 arg2 = Arg2.Evaluate(context, default);
		T3 arg3 = Arg3.Evaluate(context, default);
		T4 arg4 = Arg4.Evaluate(context, default);
		T5 arg5 = Arg5.Evaluate(context, default);
		T6 arg6 = Arg6.Evaluate(context, default);
		// The call and the write follow the same order as the _0067 form: the result is written
		// only if the call returns.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val, context);
	}

	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;
}

/// <summary>
/// Object-result form of the _0068 function. TResult is unconstrained, and the parameter ports are
/// the same as in the value form.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0068<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged
{
	public SyncObjectFunctionProxy_0068()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default);
		T1 arg1 = Arg1.Evaluate(context, default);
		T2 arg2 = Arg2.Evaluate(context, default);
		T3 arg3 = Arg3.Evaluate(context, default);
		T4 arg4 = Arg4.Evaluate(context, default);
		T5 arg5 = Arg5.Evaluate(context, default);
		T6 arg6 = Arg6.Evaluate(context, default);
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// The value is passed straight from the delegate to the ObjectOutput.
		Result.Write(val, context);
	}

	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;
}

/// <summary>
/// Async Action-style proxy for the _0068 group. It awaits a Task that carries no result, so it has
/// no Result port.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0068<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged
{
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default);
		T1 arg1 = Arg1.Evaluate(context, default);
		T2 arg2 = Arg2.Evaluate(context, default);
		T3 arg3 = Arg3.Evaluate(context, default);
		T4 arg4 = Arg4.Evaluate(context, default);
		T5 arg5 = Arg5.Evaluate(context, default);
		T6 arg6 = Arg6.Evaluate(context, default);
		// The node's run lasts until this task completes, and any fault from the task passes out
		// of Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}

	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	/// <summary>
	/// T6 has no constraint in either group, so Arg6 is always an Object port.
	/// </summary>
	public ObjectInput<T6> Arg6;
}
