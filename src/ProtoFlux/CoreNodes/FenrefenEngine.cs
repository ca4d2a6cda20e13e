/*
 * Nine graph nodes that each wrap a delegate taking eight arguments, so that code can be called
 * from a node graph. Each node exposes one input per delegate parameter. A parameter constrained
 * to unmanaged types uses a ValueInput; an unconstrained one uses an ObjectInput. When the node
 * runs, Execute reads the inputs in order from Arg0 to Arg7 against the given context, calls the
 * delegate with them, and, for function nodes, writes the return value to Result. The _004C and
 * _004D variants differ in their first parameter: T0 is unmanaged and value-typed in _004C, and
 * unconstrained with an object input in _004D.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Wraps an asynchronous action returning Task. T0, T1, T4, T5 and T7 must be unmanaged and arrive
/// through ValueInputs; T2, T3 and T6 are unconstrained and arrive through ObjectInputs.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_004C<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// A ValueInput fits here because T0 carries the unmanaged constraint in this class; changing
	/// the constraint means changing the input kind as well.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	/// <summary>
	/// T2 has no constraint, so it may be a reference type and needs an ObjectInput.
	/// </summary>
	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

    /// <summary>
    /// Reads every argument before the delegate starts, so the values it receives are the ones in
    /// the context at that moment. Changes to connected sources while the task is pending do not
    /// reach the call.
    /// </summary>
    protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// The evaluation order, Arg0 first and Arg7 last, is fixed; any side effects in upstream
		// nodes happen in that order.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// Awaiting makes the node finish only when the delegate's task completes. A faulted task
		// rethrows its exception here.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// The async function form with an unmanaged result, which is why Result is a ValueOutput. Its
/// parameter layout matches AsyncMethodProxy_004C.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_004C<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Readonly and assigned in the constructor, so every instance owns exactly one output bound to
	/// itself.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_004C()
	{
		// Passing this ties the output to this node instance.
		Result = new ValueOutput<TResult>(this);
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
		// Result is written only after the awaited task returns a value. If the task throws, Write
		// is never reached and the output keeps whatever it held before.
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
	}
}
/// <summary>
/// Identical to AsyncValueFunctionProxy_004C except that TResult has no constraint, so the result
/// goes through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_004C<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// An ObjectOutput is needed because TResult may be a reference type here.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_004C()
	{
		Result = new ObjectOutput<TResult>(this);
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
		// Same flow as the value variant: the write happens after the await, so a failed call
		// leaves Result untouched.
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
	}
}
/// <summary>
/// The synchronous action form, with T0 unconstrained. T0, T2, T3 and T6 use ObjectInputs; T1, T4,
/// T5 and T7 use ValueInputs.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_004D<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// Unlike the _004C classes, T0 is not constrained to unmanaged, so the first argument comes
	/// through an ObjectInput.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

    /// <summary>
    /// Runs entirely on the calling thread. Any exception from the delegate propagates straight out
    /// of Execute.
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
		// The delegate's return is void, so the node produces no output.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// The synchronous function form with an unmanaged TResult. The return value is written to a
/// ValueOutput in the same call.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_004D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Created once per node in the constructor, with the node as its owner.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_004D()
	{
		Result = new ValueOutput<TResult>(this);
	}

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
		// The delegate's return value is written to Result immediately. An exception from the
		// delegate skips the write.
		Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
	}
}
/// <summary>
/// Differs from SyncValueFunctionProxy_004D only in leaving TResult unconstrained, so the result
/// goes through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_004D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_004D()
	{
		Result = new ObjectOutput<TResult>(this);
	}

    /// <summary>
    /// All eight inputs are read first, then the delegate runs, then the result is written to
    /// Result within the same synchronous call.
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
		Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
	}
}
/// <summary>
/// The asynchronous counterpart of SyncMethodProxy_004D, with the same input kinds and a delegate
/// returning Task.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_004D<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

    /// <summary>
    /// The inputs are evaluated before the first await, so every argument is taken from the context
    /// at the moment the node starts.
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
/// The async function form with an unconstrained T0 and an unmanaged TResult, so its output is a
/// ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_004D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_004D()
	{
		Result = new ValueOutput<TResult>(this);
	}

    /// <summary>
    /// The write to Result follows the await, so downstream readers see the value only once the
    /// task has completed successfully.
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
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
	}
}
/// <summary>
/// The async function form with both T0 and TResult unconstrained; the result leaves through an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_004D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_004D()
	{
		Result = new ObjectOutput<TResult>(this);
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
		// A faulted or cancelled task rethrows at the await, so Result is written only when the
		// call succeeds.
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
	}
}
