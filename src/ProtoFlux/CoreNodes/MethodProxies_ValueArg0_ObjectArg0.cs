/*
 * Turns a seven-argument delegate into a graph node that gets its arguments from input ports and,
 * for functions, hands back the return value on a Result output. In each class, arguments whose
 * type parameter is constrained to unmanaged are read through a ValueInput, and the others through
 * an ObjectInput. Execute evaluates Arg0 through Arg6 in order against the same context, calls the
 * delegate once, and writes any result afterwards. The async variants await the returned Task
 * before writing, so Result is never written before the delegate finishes.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous function node with an object-typed result. T0, T4 and T6 must be unmanaged and come
/// in through value inputs; for example, with T0 = int and T1 = string, Arg0 is a
/// ValueInput&lt;int&gt; and Arg1 is an ObjectInput&lt;string&gt;.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_ValueArg0<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// Readonly, so it is only ever assigned in the constructor, which passes this node as the
	/// output's owner.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public SyncObjectFunctionProxy_ValueArg0()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	/// <summary>
	/// All seven inputs are evaluated before the call, so the delegate always sees one consistent
	/// snapshot of its arguments. If an evaluation or the call throws, Result.Write is never
	/// reached and the output is not updated.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult val8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val8, context);
	}
}
/// <summary>
/// Async method node for a delegate returning a plain Task. It has no output, so connected nodes
/// learn nothing from it except through side effects of the delegate.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_ValueArg0<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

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
		// Awaiting passes the delegate's completion or fault on to the Task returned by Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Async function node whose TResult is constrained to unmanaged, which is what lets the result use
/// a ValueOutput rather than an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_ValueArg0<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public readonly ValueOutput<TResult> Result;

	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public AsyncValueFunctionProxy_ValueArg0()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// The write happens only after the awaited task completes successfully. A faulted or
		// cancelled task leaves Result unchanged.
		TResult val8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val8, context);
	}
}
/// <summary>
/// Same node name and inputs as the value variant above, but TResult has no constraint, so the
/// result goes through an ObjectOutput. This is the variant to use for reference or managed result
/// types.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_ValueArg0<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public readonly ObjectOutput<TResult> Result;

	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public AsyncObjectFunctionProxy_ValueArg0()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult val8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val8, context);
	}
}
/// <summary>
/// Method node for an Action with no result. Unlike the ValueArg0 classes, T0 has no unmanaged
/// constraint here, so Arg0 is an ObjectInput. T4 and T6 remain value inputs.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_ObjectArg0<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T4 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	/// <summary>
	/// Arguments are evaluated in declaration order before the single call. Reordering these lines
	/// would change the order in which upstream inputs are evaluated.
	/// </summary>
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
/// Synchronous function node whose unmanaged TResult goes out through a ValueOutput. Arg0 is read
/// as an object input.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_ObjectArg0<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public readonly ValueOutput<TResult> Result;

	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public SyncValueFunctionProxy_ObjectArg0()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// The delegate runs synchronously within Execute, so the value is written in the same call
		// that evaluated the inputs.
		TResult val8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val8, context);
	}
}
/// <summary>
/// Synchronous function node with an unconstrained result on an ObjectOutput, paired with the
/// ValueOutput variant above under the same node name.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_ObjectArg0<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T4 : unmanaged where T6 : unmanaged
{
	public readonly ObjectOutput<TResult> Result;

	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public SyncObjectFunctionProxy_ObjectArg0()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Any result, null included for reference types, is written without checks.
		TResult val8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val8, context);
	}
}
/// <summary>
/// Async method node with Arg0 as an object input. It awaits the returned Task and has no output.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_ObjectArg0<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T4 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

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
		// Nothing follows the await, so the node produces no data of its own when the task
		// completes.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Async function node with Arg0 as an object input and an unmanaged TResult on a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_ObjectArg0<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public readonly ValueOutput<TResult> Result;

	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public AsyncValueFunctionProxy_ObjectArg0()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Inputs are evaluated before the await, so changes to upstream values during the wait do
		// not affect this call's arguments.
		TResult val8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val8, context);
	}
}
/// <summary>
/// Async function node with Arg0 as an object input and an unconstrained TResult on an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_ObjectArg0<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T4 : unmanaged where T6 : unmanaged
{
	public readonly ObjectOutput<TResult> Result;

	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public AsyncObjectFunctionProxy_ObjectArg0()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// The result is written through the same context object that was used for evaluation, once
		// the awaited task has produced it.
		TResult val8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val8, context);
	}
}
