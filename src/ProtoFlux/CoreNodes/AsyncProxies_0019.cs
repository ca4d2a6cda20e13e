using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Async variant of the method proxy with the object, value, value, object, object, value, value
/// layout. The task is awaited but carries no result.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0019<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// The first argument to be applied to the target method
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// The second argument to be applied to the target method
	/// </summary>
	public ValueInput<T1> Arg1;

	/// <summary>
	/// The third argument to be applied to the target method
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// The fourth argument to be applied to the target method
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// The fifth argument to be applied to the target method
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// The sixth argument to be applied to the target method
	/// </summary>
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The seventh argument to be applied to the target method
	/// </summary>
	public ValueInput<T6> Arg6;

	/// <summary>
	/// All seven inputs are read before the method is invoked, so later changes to the inputs do
	/// not affect a call that is already running.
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
		// Awaiting keeps this execution open until the task completes, and a faulted task rethrows
		// here.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}

/// <summary>
/// Async function with an unmanaged result, using the same argument layout as the methods in this
/// file.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0019<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// The first argument to be applied to the target method
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// The second argument to be applied to the target method
	/// </summary>
	public ValueInput<T1> Arg1;

	/// <summary>
	/// The third argument to be applied to the target method
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// The fourth argument to be applied to the target method
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// The fifth argument to be applied to the target method
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// The sixth argument to be applied to the target method
	/// </summary>
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The seventh argument to be applied to the target method
	/// </summary>
	public ValueInput<T6> Arg6;

	/// <summary>
	/// The result of the output method
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// The inputs are captured first, then the result is awaited and written once it is available.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// The output is only written after a successful await, and a canceled or faulted task
		// leaves it untouched.
		Result.Write(value, context);
	}

	/// <summary>
	/// The output cannot be created in a field initializer because it needs this.
	/// </summary>
	public AsyncValueFunctionProxy_0019()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Async function whose result is unconstrained and delivered through an object output.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0019<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// The first argument to be applied to the target method
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// The second argument to be applied to the target method
	/// </summary>
	public ValueInput<T1> Arg1;

	/// <summary>
	/// The third argument to be applied to the target method
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// The fourth argument to be applied to the target method
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// The fifth argument to be applied to the target method
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// The sixth argument to be applied to the target method
	/// </summary>
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The seventh argument to be applied to the target method
	/// </summary>
	public ValueInput<T6> Arg6;

	/// <summary>
	/// The result of the output method
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// The inputs are read in slot order and awaited in the same way as the value result variant.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// This write happens after the await, so the context passed in must still be valid at that
		// point.
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_0019()
	{
		// The object output is created once and bound to this node.
		Result = new ObjectOutput<TResult>(this);
	}
}
