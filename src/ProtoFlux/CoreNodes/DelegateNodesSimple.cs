using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable CA1708

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Generated asynchronous method proxy that invokes an async delegate with 8 arguments.
/// </summary>
/// <typeparam name="T0">Argument 0 type.</typeparam>
/// <typeparam name="T1">Argument 1 type.</typeparam>
/// <typeparam name="T2">Argument 2 type.</typeparam>
/// <typeparam name="T3">Argument 3 type.</typeparam>
/// <typeparam name="T4">Argument 4 type.</typeparam>
/// <typeparam name="T5">Argument 5 type.</typeparam>
/// <typeparam name="T6">Argument 6 type.</typeparam>
/// <typeparam name="T7">Argument 7 type.</typeparam>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00F7<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
	where T3 : unmanaged
{
	/// <summary>
	/// Argument 0 input.
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// Argument 1 input.
	/// </summary>
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// Argument 2 input.
	/// </summary>
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// Argument 3 input.
	/// </summary>
	public ValueInput<T3> Arg3;

	/// <summary>
	/// Argument 4 input.
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Argument 5 input.
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Argument 6 input.
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Argument 7 input.
	/// </summary>
	public ObjectInput<T7> Arg7;


	/// <inheritdoc />
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// All eight inputs are evaluated in slot order, before the delegate is called and on the
		// same context. Each input is read exactly once per execution, so the delegate sees one
		// consistent snapshot even if the sources change while it runs. Reordering these lines
		// changes the order of any side effects in upstream evaluation.
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		// Arg3 is the only ValueInput in this class because T3 is the only parameter constrained
		// to unmanaged. The other seven are ObjectInputs and may carry reference types.
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context);
		var arg6 = Arg6.Evaluate(context);
		var arg7 = Arg7.Evaluate(context);
		// Awaiting here keeps Execute from completing until the delegate's task completes. A fault
		// or cancellation in that task is rethrown to whoever awaits Execute, instead of being
		// left unobserved on a task nobody holds.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Generated asynchronous method proxy that invokes an async delegate with 8 arguments and a value output.
/// </summary>
/// <typeparam name="T0">Argument 0 type.</typeparam>
/// <typeparam name="T1">Argument 1 type.</typeparam>
/// <typeparam name="T2">Argument 2 type.</typeparam>
/// <typeparam name="T3">Argument 3 type.</typeparam>
/// <typeparam name="T4">Argument 4 type.</typeparam>
/// <typeparam name="T5">Argument 5 type.</typeparam>
/// <typeparam name="T6">Argument 6 type.</typeparam>
/// <typeparam name="T7">Argument 7 type.</typeparam>
/// <typeparam name="TResult">Result value type.</typeparam>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00F7<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
	where T3 : unmanaged
	where TResult : unmanaged
{
	/// <summary>
	/// Argument 0 input.
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// Argument 1 input.
	/// </summary>
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// Argument 2 input.
	/// </summary>
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// Argument 3 input.
	/// </summary>
	public ValueInput<T3> Arg3;

	/// <summary>
	/// Argument 4 input.
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Argument 5 input.
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Argument 6 input.
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Argument 7 input.
	/// </summary>
	public ObjectInput<T7> Arg7;

	/// <summary>
	/// The result of the delegate invocation.
	/// </summary>
	public readonly ValueOutput<TResult> Result;
	/// <inheritdoc />
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Arguments are evaluated in slot order before the call starts. Nothing is re-read after
		// the await, so later changes to an input during the asynchronous wait do not reach this
		// invocation.
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context);
		var arg6 = Arg6.Evaluate(context);
		var arg7 = Arg7.Evaluate(context);
		var returnValue = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The output is written only after the awaited task completes, so a faulted or cancelled
		// task leaves Result untouched and the exception passes up to the caller of Execute. Code
		// downstream that reads Result after a failure sees whatever was last written there, not a
		// fresh default.
		Result.Write(returnValue, context);
	}

	public AsyncValueFunctionProxy_00F7()
	{
		// Result is readonly, so it can only be created here. It is bound to this node instance.
		// The ValueOutput kind matches the unmanaged constraint on TResult, whereas the object
		// variant below uses ObjectOutput with no such constraint.
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Generated asynchronous method proxy that invokes an async delegate with 8 arguments and an object reference output.
/// </summary>
/// <typeparam name="T0">Argument 0 type.</typeparam>
/// <typeparam name="T1">Argument 1 type.</typeparam>
/// <typeparam name="T2">Argument 2 type.</typeparam>
/// <typeparam name="T3">Argument 3 type.</typeparam>
/// <typeparam name="T4">Argument 4 type.</typeparam>
/// <typeparam name="T5">Argument 5 type.</typeparam>
/// <typeparam name="T6">Argument 6 type.</typeparam>
/// <typeparam name="T7">Argument 7 type.</typeparam>
/// <typeparam name="TResult">Result value type.</typeparam>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00F7<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
	where T3 : unmanaged
{
	/// <summary>
	/// Argument 0 input.
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// Argument 1 input.
	/// </summary>
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// Argument 2 input.
	/// </summary>
	public ObjectInput<T2> Arg2;

	/// <summary>
	/// Argument 3 input.
	/// </summary>
	public ValueInput<T3> Arg3;

	/// <summary>
	/// Argument 4 input.
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Argument 5 input.
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Argument 6 input.
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Argument 7 input.
	/// </summary>
	public ObjectInput<T7> Arg7;

	/// <summary>
	/// The result of the delegate invocation.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;
	/// <inheritdoc />
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// The inputs follow the same layout as the value variant: Arg3 is a ValueInput, and every
		// other slot is an ObjectInput. Only the kind of output differs.
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context);
		var arg6 = Arg6.Evaluate(context);
		var arg7 = Arg7.Evaluate(context);
		var returnValue = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Runs after the awaited result is available. If the task throws, this write is skipped
		// and the previous contents of Result remain.
		Result.Write(returnValue, context);
	}

	public AsyncObjectFunctionProxy_00F7()
	{
		// ObjectOutput lets TResult be any type, including a reference type. A null result is
		// passed to Write as is.
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Generated proxy node that invokes a delegate with 8 arguments.
/// </summary>
/// <typeparam name="T0">Argument 0 type.</typeparam>
/// <typeparam name="T1">Argument 1 type.</typeparam>
/// <typeparam name="T2">Argument 2 type.</typeparam>
/// <typeparam name="T3">Argument 3 type.</typeparam>
/// <typeparam name="T4">Argument 4 type.</typeparam>
/// <typeparam name="T5">Argument 5 type.</typeparam>
/// <typeparam name="T6">Argument 6 type.</typeparam>
/// <typeparam name="T7">Argument 7 type.</typeparam>
[NodeName("Method Proxy")]
public class SyncMethodProxy_00F8<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T2 : unmanaged
{
	/// <summary>
	/// Argument 0 input.
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// Argument 1 input.
	/// </summary>
	public ValueInput<T1> Arg1;

	/// <summary>
	/// Argument 2 input.
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// Argument 3 input.
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// Argument 4 input.
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Argument 5 input.
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Argument 6 input.
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Argument 7 input.
	/// </summary>
	public ObjectInput<T7> Arg7;


	/// <inheritdoc />
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// In the 00F8 layout, slots 0 to 2 are ValueInputs, matching the unmanaged constraints on
		// T0 to T2. Slots 3 to 7 are ObjectInputs. All eight are still read in slot order before
		// the call.
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context);
		var arg6 = Arg6.Evaluate(context);
		var arg7 = Arg7.Evaluate(context);
		// The call is synchronous, so Execute returns only after the delegate does. Any exception
		// it throws propagates directly out of Execute.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Generated proxy node that invokes a delegate with 8 arguments and a value output.
/// </summary>
/// <typeparam name="T0">Argument 0 type.</typeparam>
/// <typeparam name="T1">Argument 1 type.</typeparam>
/// <typeparam name="T2">Argument 2 type.</typeparam>
/// <typeparam name="T3">Argument 3 type.</typeparam>
/// <typeparam name="T4">Argument 4 type.</typeparam>
/// <typeparam name="T5">Argument 5 type.</typeparam>
/// <typeparam name="T6">Argument 6 type.</typeparam>
/// <typeparam name="T7">Argument 7 type.</typeparam>
/// <typeparam name="TResult">Result value type.</typeparam>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_00F8<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T2 : unmanaged
	where TResult : unmanaged
{
	/// <summary>
	/// Argument 0 input.
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// Argument 1 input.
	/// </summary>
	public ValueInput<T1> Arg1;

	/// <summary>
	/// Argument 2 input.
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// Argument 3 input.
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// Argument 4 input.
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Argument 5 input.
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Argument 6 input.
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Argument 7 input.
	/// </summary>
	public ObjectInput<T7> Arg7;

	/// <summary>
	/// The result of the delegate invocation.
	/// </summary>
	public readonly ValueOutput<TResult> Result;
	/// <inheritdoc />
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		// Every input is evaluated before the delegate runs, so an exception while evaluating any
		// argument stops the call from happening and nothing is written to Result.
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context);
		var arg6 = Arg6.Evaluate(context);
		var arg7 = Arg7.Evaluate(context);
		var returnValue = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Reached only when the delegate returns normally. A throw from the delegate leaves Result
		// with its earlier value.
		Result.Write(returnValue, context);
	}

	public SyncValueFunctionProxy_00F8()
	{
		// Constructing the output here ties it to this node. Result is readonly and is never
		// reassigned anywhere else.
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Generated proxy node that invokes a delegate with 8 arguments and an object reference output.
/// </summary>
/// <typeparam name="T0">Argument 0 type.</typeparam>
/// <typeparam name="T1">Argument 1 type.</typeparam>
/// <typeparam name="T2">Argument 2 type.</typeparam>
/// <typeparam name="T3">Argument 3 type.</typeparam>
/// <typeparam name="T4">Argument 4 type.</typeparam>
/// <typeparam name="T5">Argument 5 type.</typeparam>
/// <typeparam name="T6">Argument 6 type.</typeparam>
/// <typeparam name="T7">Argument 7 type.</typeparam>
/// <typeparam name="TResult">Result value type.</typeparam>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00F8<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T2 : unmanaged
{
	/// <summary>
	/// Argument 0 input.
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// Argument 1 input.
	/// </summary>
	public ValueInput<T1> Arg1;

	/// <summary>
	/// Argument 2 input.
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// Argument 3 input.
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// Argument 4 input.
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Argument 5 input.
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Argument 6 input.
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Argument 7 input.
	/// </summary>
	public ObjectInput<T7> Arg7;

	/// <summary>
	/// The result of the delegate invocation.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;
	/// <inheritdoc />
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		// Slot order and input kinds are the same as in the other 00F8 nodes. Only the result kind
		// changes.
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context);
		var arg6 = Arg6.Evaluate(context);
		var arg7 = Arg7.Evaluate(context);
		var returnValue = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Written only after a normal return. A null reference from the delegate is written as is.
		Result.Write(returnValue, context);
	}

	public SyncObjectFunctionProxy_00F8()
	{
		// ObjectOutput places no unmanaged constraint on TResult, which is why this class, unlike
		// the value variant, omits that constraint.
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Generated asynchronous method proxy that invokes an async delegate with 8 arguments.
/// </summary>
/// <typeparam name="T0">Argument 0 type.</typeparam>
/// <typeparam name="T1">Argument 1 type.</typeparam>
/// <typeparam name="T2">Argument 2 type.</typeparam>
/// <typeparam name="T3">Argument 3 type.</typeparam>
/// <typeparam name="T4">Argument 4 type.</typeparam>
/// <typeparam name="T5">Argument 5 type.</typeparam>
/// <typeparam name="T6">Argument 6 type.</typeparam>
/// <typeparam name="T7">Argument 7 type.</typeparam>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00F8<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T2 : unmanaged
{
	/// <summary>
	/// Argument 0 input.
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// Argument 1 input.
	/// </summary>
	public ValueInput<T1> Arg1;

	/// <summary>
	/// Argument 2 input.
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// Argument 3 input.
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// Argument 4 input.
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Argument 5 input.
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Argument 6 input.
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Argument 7 input.
	/// </summary>
	public ObjectInput<T7> Arg7;


	/// <inheritdoc />
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// Evaluation happens once, before the await. The delegate receives these values for the
		// whole of its asynchronous run.
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context);
		var arg6 = Arg6.Evaluate(context);
		var arg7 = Arg7.Evaluate(context);
		// Awaited so that completion, faults and cancellation of the delegate's task flow through
		// the Task returned by Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Generated asynchronous method proxy that invokes an async delegate with 8 arguments and a value output.
/// </summary>
/// <typeparam name="T0">Argument 0 type.</typeparam>
/// <typeparam name="T1">Argument 1 type.</typeparam>
/// <typeparam name="T2">Argument 2 type.</typeparam>
/// <typeparam name="T3">Argument 3 type.</typeparam>
/// <typeparam name="T4">Argument 4 type.</typeparam>
/// <typeparam name="T5">Argument 5 type.</typeparam>
/// <typeparam name="T6">Argument 6 type.</typeparam>
/// <typeparam name="T7">Argument 7 type.</typeparam>
/// <typeparam name="TResult">Result value type.</typeparam>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00F8<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T2 : unmanaged
	where TResult : unmanaged
{
	/// <summary>
	/// Argument 0 input.
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// Argument 1 input.
	/// </summary>
	public ValueInput<T1> Arg1;

	/// <summary>
	/// Argument 2 input.
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// Argument 3 input.
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// Argument 4 input.
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Argument 5 input.
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Argument 6 input.
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Argument 7 input.
	/// </summary>
	public ObjectInput<T7> Arg7;

	/// <summary>
	/// The result of the delegate invocation.
	/// </summary>
	public readonly ValueOutput<TResult> Result;
	/// <inheritdoc />
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Inputs are read once, before the call, in slot order from 0 to 7.
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context);
		var arg6 = Arg6.Evaluate(context);
		var arg7 = Arg7.Evaluate(context);
		var returnValue = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Skipped if the awaited task faults or is cancelled, so Result keeps its prior value.
		Result.Write(returnValue, context);
	}

	public AsyncValueFunctionProxy_00F8()
	{
		// The ValueOutput matches the unmanaged constraint on TResult. Result is readonly and is
		// set only here.
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Generated asynchronous method proxy that invokes an async delegate with 8 arguments and an object reference output.
/// </summary>
/// <typeparam name="T0">Argument 0 type.</typeparam>
/// <typeparam name="T1">Argument 1 type.</typeparam>
/// <typeparam name="T2">Argument 2 type.</typeparam>
/// <typeparam name="T3">Argument 3 type.</typeparam>
/// <typeparam name="T4">Argument 4 type.</typeparam>
/// <typeparam name="T5">Argument 5 type.</typeparam>
/// <typeparam name="T6">Argument 6 type.</typeparam>
/// <typeparam name="T7">Argument 7 type.</typeparam>
/// <typeparam name="TResult">Result value type.</typeparam>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00F8<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T2 : unmanaged
{
	/// <summary>
	/// Argument 0 input.
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// Argument 1 input.
	/// </summary>
	public ValueInput<T1> Arg1;

	/// <summary>
	/// Argument 2 input.
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// Argument 3 input.
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// Argument 4 input.
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Argument 5 input.
	/// </summary>
	public ObjectInput<T5> Arg5;

	/// <summary>
	/// Argument 6 input.
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Argument 7 input.
	/// </summary>
	public ObjectInput<T7> Arg7;

	/// <summary>
	/// The result of the delegate invocation.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;
	/// <inheritdoc />
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Arguments are captured before the await, so upstream changes made during the wait are
		// not seen by this call.
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context);
		var arg6 = Arg6.Evaluate(context);
		var arg7 = Arg7.Evaluate(context);
		var returnValue = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Written only after the task completes successfully. The object variant allows a null
		// result to be written.
		Result.Write(returnValue, context);
	}

	public AsyncObjectFunctionProxy_00F8()
	{
		// Bound to this node in the constructor, because the readonly field can be assigned
		// nowhere else.
		Result = new ObjectOutput<TResult>(this);
	}
}
