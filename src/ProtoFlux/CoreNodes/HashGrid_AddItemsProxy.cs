/*
 * Graph nodes that each wrap a six-argument delegate, in two sets. In the first set T0 is
 * unmanaged and read through a ValueInput; in the second set all six arguments are ObjectInput. In
 * both sets, Execute reads Arg0 to Arg5 in order from the given context and then invokes the
 * delegate. The function forms write the returned value to Result, and the nodes derived from
 * DataModelAsyncMethodProxy await the returned Task before any write. Whether Result is a
 * ValueOutput or an ObjectOutput follows from whether TResult carries the unmanaged constraint.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Runtimes.Execution;
namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Six-argument action with no output. T0 is unmanaged, so Arg0 is a ValueInput, while Arg1 to Arg5
/// are ObjectInput.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_003E<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Every argument is read first, left to right, and then the action is called once. Nothing is
	/// written back, so any effect comes from the action itself.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>
/// Function form in which both T0 and TResult are unmanaged, so the return value leaves through a
/// ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_003E<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// The value is written in the same context the arguments were read from. If the delegate
		// throws, this write is skipped.
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(value, context);
	}

	/// <summary>
	/// Result is readonly and can only be created here. This node is passed to the output's
	/// constructor.
	/// </summary>
	public SyncValueFunctionProxy_003E()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same as the function above, except that TResult is unconstrained, so the result uses an
/// ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_003E<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_003E()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Asynchronous action with no output. The Task returned by Execute completes only after the
/// delegate's task does.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_003E<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// Awaiting here turns a faulted or canceled task into an exception thrown out of Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>
/// Asynchronous function with unmanaged T0 and TResult. The value is written only once the
/// Task&lt;TResult&gt; has completed.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_003E<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// The arguments were all read before this first await, so none of them is read again after
		// the task resumes.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxy_003E()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Counterpart of the node above for an unconstrained result, writing the awaited value to an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_003E<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_003E()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Start of the second set, where no parameter is constrained, so even T0 is read through an
/// ObjectInput.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_003F<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>>
{
	/// <summary>
	/// Unlike in the first set, Arg0 here is an ObjectInput because T0 is not restricted to
	/// unmanaged types.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>
/// Only TResult is unmanaged here, so every input is an ObjectInput while Result is a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_003F<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
		// Write runs only after the delegate has returned normally.
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_003F()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Fully unconstrained function, so every input and the output use the object port types.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_003F<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>>
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_003F()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Asynchronous action over six unconstrained arguments. It awaits the task and writes nothing.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_003F<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>>
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// The Task returned by Execute completes only after this task does, and an exception from
		// it propagates out of Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
