/*
 * Defines graph nodes that each wrap a delegate with eight parameters, so a method can be invoked
 * from a ProtoFlux graph. Each node declares eight input fields, Arg0 to Arg7. An input is a
 * ValueInput when its type parameter is constrained to unmanaged and an ObjectInput otherwise.
 * Execute receives the delegate and the execution context, evaluates all eight inputs in order,
 * and invokes the delegate with them. Function variants then write the return value to a Result
 * output, and async variants do this only after awaiting the returned task.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// In this group Arg0, Arg5 and Arg7 are value inputs, because T0, T5 and T7 must be unmanaged; the
/// other five are object inputs.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_005E<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// Field order matches the delegate's parameter order, so Arg0 feeds the first parameter and
	/// Arg7 the last.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Nothing is written to an output, so the node exposes only its inputs; its result is the
	/// completion of the awaited task.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// All eight inputs are evaluated synchronously before the delegate is called. Their values
		// are captured before the first await, so input changes during the wait do not reach this
		// call.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// If the delegate throws or the task faults, await rethrows the exception and the node's
		// Execute fails with it.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Same inputs as the async method proxy above, but the delegate returns Task&lt;TResult&gt;.
/// TResult is constrained to unmanaged, so the result goes to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_005E<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// This field is readonly, so it is assigned once in the constructor and keeps the same output
	/// object for the node's lifetime.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// The output is built with this node so that it is attached to the node that writes it.
	/// </summary>
	public AsyncValueFunctionProxy_005E()
	{
		Result = new ValueOutput<TResult>((Node)(object)this);
	}

	/// <summary>
	/// The steps are to evaluate the inputs, await the delegate's task, and then write the result.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult val9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The write runs only after the task completes successfully. If the task faults or is
		// cancelled, await throws, this line is skipped, and Result keeps whatever value it held
		// before.
		Result.Write(val9, (ExecutionContext)context);
	}
}

/// <summary>
/// Same as the value function proxy, except that TResult has no unmanaged constraint, so the result
/// goes to an ObjectOutput and may be a reference type.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_005E<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// This field is readonly and is set in the constructor, in the same way as the value variant's
	/// Result.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_005E()
	{
		Result = new ObjectOutput<TResult>((Node)(object)this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// The delegate's task is awaited before the write, so a caller that awaits Execute sees
		// Result updated afterwards.
		TResult val9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, (ExecutionContext)context);
	}
}

/// <summary>
/// This second group constrains only T5 and T7 to unmanaged, so Arg0 becomes an ObjectInput and the
/// other inputs keep the first group's kinds.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_005F<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T5 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// T0 has no unmanaged constraint here, so the first argument can be any type, including a
	/// reference type.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// The delegate is an Action, so the call is synchronous and returns nothing. The node writes
	/// no output.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// The delegate runs immediately on the calling thread, and an exception from it propagates
		// out of Execute.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// This is the synchronous counterpart of the async value function proxy. The delegate returns
/// TResult directly, and TResult is constrained to unmanaged.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_005F<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// The result is written to this output only after the delegate returns.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_005F()
	{
		Result = new ValueOutput<TResult>((Node)(object)this);
	}

	/// <summary>
	/// The inputs are evaluated from Arg0 to Arg7, then the delegate is called, then its return
	/// value is written.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// If the delegate throws, the write on the next line is skipped.
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, (ExecutionContext)context);
	}
}

/// <summary>
/// Same as the synchronous value function proxy, except that TResult is unconstrained, so the
/// result goes to an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_005F<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T5 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_005F()
	{
		Result = new ObjectOutput<TResult>((Node)(object)this);
	}

	/// <summary>
	/// The return value is written to Result in the same context that was used to evaluate the
	/// inputs.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, (ExecutionContext)context);
	}
}

/// <summary>
/// This is the async method proxy for the second group: Arg0 is an ObjectInput, and only Arg5 and
/// Arg7 are value inputs.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_005F<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T5 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// The argument types follow the T5/T7-only constraint set given on the class.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// The inputs are evaluated before the await, and the node writes no output after the task
	/// completes.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// This is the async value function proxy for the second group. TResult is still unmanaged, so the
/// result goes to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_005F<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// The output is assigned once in the constructor because the field is readonly.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_005F()
	{
		Result = new ValueOutput<TResult>((Node)(object)this);
	}

	/// <summary>
	/// The inputs are read in order, the task is awaited, and the result is written only after
	/// successful completion.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult val9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, (ExecutionContext)context);
	}
}

/// <summary>
/// This is the async object function proxy for the second group. Neither T0 nor TResult is
/// constrained.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_005F<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T5 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_005F()
	{
		Result = new ObjectOutput<TResult>((Node)(object)this);
	}

	/// <summary>
	/// The method follows the same sequence as its synchronous counterpart, except that the
	/// delegate's Task&lt;TResult&gt; is awaited first.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// A fault in the awaited task rethrows here, and the write below does not run.
		TResult val9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, (ExecutionContext)context);
	}
}
