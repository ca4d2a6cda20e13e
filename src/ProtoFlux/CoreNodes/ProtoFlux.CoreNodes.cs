using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Calls the specific method.
/// </summary>
/// <typeparam name="T0">The type of the first argument of the method.</typeparam>
/// <typeparam name="T1">The type of the second argument of the method.</typeparam>
/// <typeparam name="T2">The type of the third argument of the method.</typeparam>
/// <typeparam name="T3">The type of the fourth argument of the method.</typeparam>
/// <typeparam name="T4">The type of the fifth argument of the method.</typeparam>
/// <typeparam name="T5">The type of the sixth argument of the method.</typeparam>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0015<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T1> Arg1;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T3> Arg3;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T5> Arg5;

	/// <summary>
	/// This runs the bound Action synchronously with the six evaluated inputs. Inputs whose type is
	/// unmanaged use ValueInput, and the rest use ObjectInput.
	/// </summary>
	protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
	{
		// All six inputs are read in order, Arg0 to Arg5, before the call. Any input evaluation
		// with side effects therefore runs first, and an exception from one stops the call.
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
/// Calls the specific function.
/// </summary>
/// <typeparam name="T0">The type of the first argument of the method.</typeparam>
/// <typeparam name="T1">The type of the second argument of the method.</typeparam>
/// <typeparam name="T2">The type of the third argument of the method.</typeparam>
/// <typeparam name="T3">The type of the fourth argument of the method.</typeparam>
/// <typeparam name="T4">The type of the fifth argument of the method.</typeparam>
/// <typeparam name="T5">The type of the sixth argument of the method.</typeparam>
/// <typeparam name="TResult">The result type of the function.</typeparam>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0015<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T1> Arg1;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T3> Arg3;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The result of the function.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// This runs the bound Func synchronously and publishes its return value. TResult is
	/// constrained to unmanaged, so the result goes to a ValueOutput.
	/// </summary>
	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		// All six inputs are read in order, Arg0 to Arg5, before the call.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// If the bound function throws, the exception leaves Execute before the write below.
		// Result then keeps whatever value it held before this run.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(val, context);
	}

    public SyncValueFunctionProxy_0015()
    {
        // Result is readonly, so it has to be created here, and it is tied to this node instance.
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Calls the specific function.
/// </summary>
/// <typeparam name="T0">The type of the first argument of the method.</typeparam>
/// <typeparam name="T1">The type of the second argument of the method.</typeparam>
/// <typeparam name="T2">The type of the third argument of the method.</typeparam>
/// <typeparam name="T3">The type of the fourth argument of the method.</typeparam>
/// <typeparam name="T4">The type of the fifth argument of the method.</typeparam>
/// <typeparam name="T5">The type of the sixth argument of the method.</typeparam>
/// <typeparam name="TResult">The result type of the function.</typeparam>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0015<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T1> Arg1;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T3> Arg3;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The result of the function.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// This is the same as the value function proxy, except that TResult is unconstrained, so the
	/// result goes to an ObjectOutput.
	/// </summary>
	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		// All six inputs are read in order, Arg0 to Arg5, before the call.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// If the bound function throws, the exception leaves Execute before the write below.
		// Result then keeps whatever value it held before this run.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(val, context);
	}

    public SyncObjectFunctionProxy_0015()
    {
        // Result is readonly, so it has to be created here, and it is tied to this node instance.
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Calls the specific method.
/// </summary>
/// <typeparam name="T0">The type of the first argument of the method.</typeparam>
/// <typeparam name="T1">The type of the second argument of the method.</typeparam>
/// <typeparam name="T2">The type of the third argument of the method.</typeparam>
/// <typeparam name="T3">The type of the fourth argument of the method.</typeparam>
/// <typeparam name="T4">The type of the fifth argument of the method.</typeparam>
/// <typeparam name="T5">The type of the sixth argument of the method.</typeparam>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0015<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T1> Arg1;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T3> Arg3;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T5> Arg5;

	/// <summary>
	/// This is the asynchronous counterpart of the method proxy. The bound delegate returns a Task
	/// and carries no value.
	/// </summary>
	protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
	{
		// All six inputs are read in order, before the bound method is started. The values are
		// fixed at this point and are not reread while the task runs.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// The returned task is awaited rather than handed back, so this node's Execute completes
		// only when the bound method's task completes. A faulted or cancelled task rethrows here
		// and propagates to whatever awaits Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}

/// <summary>
/// Calls the specific function.
/// </summary>
/// <typeparam name="T0">The type of the first argument of the method.</typeparam>
/// <typeparam name="T1">The type of the second argument of the method.</typeparam>
/// <typeparam name="T2">The type of the third argument of the method.</typeparam>
/// <typeparam name="T3">The type of the fourth argument of the method.</typeparam>
/// <typeparam name="T4">The type of the fifth argument of the method.</typeparam>
/// <typeparam name="T5">The type of the sixth argument of the method.</typeparam>
/// <typeparam name="TResult">The result type of the function.</typeparam>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0015<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T1> Arg1;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T3> Arg3;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The result of the function.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// This is the asynchronous counterpart of the value function proxy. The result is available
	/// only once the task completes.
	/// </summary>
	protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		// All six inputs are read in order, before the bound function is started. The values are
		// fixed at this point and are not reread while the task runs.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// Result is written only after the awaited task completes successfully. If the task faults
		// or is cancelled, the await throws and Result is never written on this run.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		// The write uses the same context the inputs were read from, even though it happens after
		// the await.
		Result.Write(result, context);
	}

    public AsyncValueFunctionProxy_0015()
    {
        // Result is readonly, so it has to be created here, and it is tied to this node instance.
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Calls the specific function.
/// </summary>
/// <typeparam name="T0">The type of the first argument of the method.</typeparam>
/// <typeparam name="T1">The type of the second argument of the method.</typeparam>
/// <typeparam name="T2">The type of the third argument of the method.</typeparam>
/// <typeparam name="T3">The type of the fourth argument of the method.</typeparam>
/// <typeparam name="T4">The type of the fifth argument of the method.</typeparam>
/// <typeparam name="T5">The type of the sixth argument of the method.</typeparam>
/// <typeparam name="TResult">The result type of the function.</typeparam>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0015<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T1> Arg1;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T3> Arg3;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The result of the function.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// This is the asynchronous counterpart of the object function proxy. The result is available
	/// only once the task completes.
	/// </summary>
	protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		// All six inputs are read in order, before the bound function is started. The values are
		// fixed at this point and are not reread while the task runs.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// Result is written only after the awaited task completes successfully. If the task faults
		// or is cancelled, the await throws and Result is never written on this run.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		// The write uses the same context the inputs were read from, even though it happens after
		// the await.
		Result.Write(result, context);
	}

    public AsyncObjectFunctionProxy_0015()
    {
        // Result is readonly, so it has to be created here, and it is tied to this node instance.
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Calls the specific method.
/// </summary>
/// <typeparam name="T0">The type of the first argument of the method.</typeparam>
/// <typeparam name="T1">The type of the second argument of the method.</typeparam>
/// <typeparam name="T2">The type of the third argument of the method.</typeparam>
/// <typeparam name="T3">The type of the fourth argument of the method.</typeparam>
/// <typeparam name="T4">The type of the fifth argument of the method.</typeparam>
/// <typeparam name="T5">The type of the sixth argument of the method.</typeparam>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0016<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T0> Arg0;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T3> Arg3;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T5> Arg5;

	/// <summary>
	/// In this variant T0, T3 and T5 are the unmanaged value inputs, and T1, T2 and T4 are object
	/// inputs.
	/// </summary>
	protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
	{
		// Arg0 is a value input here, because T0 is constrained to unmanaged, while Arg1 and Arg2
		// are object inputs. All six inputs are read in order before the call.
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
/// Calls the specific function.
/// </summary>
/// <typeparam name="T0">The type of the first argument of the method.</typeparam>
/// <typeparam name="T1">The type of the second argument of the method.</typeparam>
/// <typeparam name="T2">The type of the third argument of the method.</typeparam>
/// <typeparam name="T3">The type of the fourth argument of the method.</typeparam>
/// <typeparam name="T4">The type of the fifth argument of the method.</typeparam>
/// <typeparam name="T5">The type of the sixth argument of the method.</typeparam>
/// <typeparam name="TResult">The result type of the function.</typeparam>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0016<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T0> Arg0;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T3> Arg3;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The result of the function.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		// Arg0 is a value input here, because T0 is constrained to unmanaged. All six inputs are
		// read in order before the call.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// If the bound function throws, the exception leaves Execute before the write below.
		// Result then keeps whatever value it held before this run.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(val, context);
	}

    public SyncValueFunctionProxy_0016()
    {
        // Result is readonly, so it has to be created here, and it is tied to this node instance.
        Result = new ValueOutput<TResult>(this);
    }
}

/// <summary>
/// Calls the specific function.
/// </summary>
/// <typeparam name="T0">The type of the first argument of the method.</typeparam>
/// <typeparam name="T1">The type of the second argument of the method.</typeparam>
/// <typeparam name="T2">The type of the third argument of the method.</typeparam>
/// <typeparam name="T3">The type of the fourth argument of the method.</typeparam>
/// <typeparam name="T4">The type of the fifth argument of the method.</typeparam>
/// <typeparam name="T5">The type of the sixth argument of the method.</typeparam>
/// <typeparam name="TResult">The result type of the function.</typeparam>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0016<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T0> Arg0;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T3> Arg3;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// <inheritdoc cref="DataModelSyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The result of the function.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		// Arg0 is a value input here, because T0 is constrained to unmanaged. All six inputs are
		// read in order before the call.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// If the bound function throws, the exception leaves Execute before the write below.
		// Result then keeps whatever value it held before this run.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(val, context);
	}

    public SyncObjectFunctionProxy_0016()
    {
        // Result is readonly, so it has to be created here, and it is tied to this node instance.
        Result = new ObjectOutput<TResult>(this);
    }
}

/// <summary>
/// Calls the specific method.
/// </summary>
/// <typeparam name="T0">The type of the first argument of the method.</typeparam>
/// <typeparam name="T1">The type of the second argument of the method.</typeparam>
/// <typeparam name="T2">The type of the third argument of the method.</typeparam>
/// <typeparam name="T3">The type of the fourth argument of the method.</typeparam>
/// <typeparam name="T4">The type of the fifth argument of the method.</typeparam>
/// <typeparam name="T5">The type of the sixth argument of the method.</typeparam>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0016<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T0> Arg0;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T3> Arg3;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T5> Arg5;

	/// <summary>
	/// In this variant T0, T3 and T5 are the unmanaged value inputs, and the method is awaited.
	/// </summary>
	protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
	{
		// All six inputs are read in order before the bound method is started. The values are
		// fixed at this point and are not reread while the task runs.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// The returned task is awaited, so Execute completes only when the bound method's task
		// completes. A faulted task rethrows here.
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}

/// <summary>
/// Calls the specific function.
/// </summary>
/// <typeparam name="T0">The type of the first argument of the method.</typeparam>
/// <typeparam name="T1">The type of the second argument of the method.</typeparam>
/// <typeparam name="T2">The type of the third argument of the method.</typeparam>
/// <typeparam name="T3">The type of the fourth argument of the method.</typeparam>
/// <typeparam name="T4">The type of the fifth argument of the method.</typeparam>
/// <typeparam name="T5">The type of the sixth argument of the method.</typeparam>
/// <typeparam name="TResult">The result type of the function.</typeparam>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0016<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T0> Arg0;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T3> Arg3;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// <inheritdoc cref="DataModelAsyncMethodProxy.method"/>
	/// </summary>;
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The result of the function.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// In this variant T0, T3 and T5 are the unmanaged value inputs. Result holds an unmanaged
	/// TResult once the task completes.
	/// </summary>
	protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
	{
		// All six inputs are read in order before the bound function is started. The values are
		// fixed at this point and are not reread while the task runs.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		// Result is written only after the awaited task completes successfully. If the task faults
		// or is cancelled, the await throws and Result is never written on this run.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		// The write uses the same context the inputs were read from, even though it happens after
		// the await.
		Result.Write(result, context);
	}

    public AsyncValueFunctionProxy_0016()
    {
        // Result is readonly, so it has to be created here, and it is tied to this node instance.
        Result = new ValueOutput<TResult>(this);
    }
}
