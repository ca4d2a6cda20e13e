/*
 * Wraps a delegate of seven arguments as a ProtoFlux node, so a graph can call a data-model method
 * through input and output ports. Each class pairs every parameter with a port: a ValueInput where
 * the type parameter is constrained to unmanaged, and an ObjectInput otherwise. Execute receives
 * the delegate and the context, evaluates Arg0 through Arg6 in order, and invokes the delegate;
 * function classes then write the return value to Result with the same context. The async classes
 * await the returned task before writing. The _001A and _001B groups differ only in whether the
 * first parameter uses a value port or an object port.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// A sync function whose first parameter is unmanaged and whose result has no constraint, so Result
/// is an object port; one fitting shape is Func&lt;int, string, float, string, string, double,
/// bool, string&gt;.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_001A<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// The port kinds follow the constraints. T0, T2, T5 and T6 are unmanaged and use ValueInput,
	/// while T1, T3 and T4 are unconstrained and use ObjectInput, so changing a constraint means
	/// changing the matching port type.
	/// </summary>
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;

	/// <summary>
	/// This field is readonly, so it can only be assigned in the constructor below, which passes
	/// this to tie the output to this node.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// Every argument is read before the call, left to right from Arg0 to Arg6, so inputs that
	/// depend on shared state are evaluated in that order. If the delegate throws, Result is not
	/// written.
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
		TResult result = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(result, context);
	}

	public SyncObjectFunctionProxy_001A()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// An async variant for a delegate that returns a plain Task, so there is no value to write and no
/// output port.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_001A<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;

	/// <summary>
	/// All seven inputs are evaluated before the delegate starts, so the values passed are the ones
	/// present when execution began, not values from after the await.
	/// </summary>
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
/// This class shares its display name with the object variant below. It is the one that fits when
/// TResult is unmanaged, for example Task&lt;int&gt;, and it writes through a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_001A<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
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
		// Result is written only after the task completes successfully; a faulted or cancelled
		// task throws at the await, and the write is skipped.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(result, context);
	}

	public AsyncValueFunctionProxy_001A()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// The object-result counterpart, for TResult types without the unmanaged constraint, such as
/// Task&lt;string&gt;.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_001A<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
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
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(result, context);
	}

	public AsyncObjectFunctionProxy_001A()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// A sync method with no result. Unlike the _001A group, T0 has no constraint and is read through
/// an ObjectInput, so a reference-type first parameter such as string can only use this group.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_001B<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// Arg0 is an object port here; the other six ports keep the same kinds and order as in the
	/// _001A classes.
	/// </summary>
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;

	/// <summary>
	/// The arguments are evaluated in the same Arg0 to Arg6 order before the call. There is no
	/// return value, so nothing is written afterwards.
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
/// A sync function with an unmanaged result, written through a ValueOutput; for example
/// Func&lt;string, string, int, string, string, float, bool, double&gt;.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_001B<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;

	/// <summary>
	/// Like every Result field in these classes, this is created in the constructor with this node
	/// as its owner.
	/// </summary>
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
		TResult result = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(result, context);
	}

	public SyncValueFunctionProxy_001B()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// The same as the value variant above, except that TResult is unconstrained, so Result is an
/// ObjectOutput. It shares the "Function Proxy" name with the other two sync function classes.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_001B<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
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
		TResult result = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(result, context);
	}

	public SyncObjectFunctionProxy_001B()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// An async variant with no return value and an object first argument; if the awaited task fails,
/// the failure propagates out of Execute.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_001B<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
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
/// An async function with an unmanaged result and an object first argument, for example one
/// returning Task&lt;float&gt;, written through a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_001B<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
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
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(result, context);
	}

	public AsyncValueFunctionProxy_001B()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// The last combination: async, an object first argument, and an unconstrained result written
/// through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_001B<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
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
		// The inputs read above stay fixed for this call across the await. The write happens on
		// completion, using the context that was passed in when Execute started.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(result, context);
	}

	public AsyncObjectFunctionProxy_001B()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
