using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;
using FenrefenEngine;

#pragma warning disable CS1591

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Wraps an eight-argument method with no return value. Arguments 0, 1, 2, 4, 5 and 7 are
/// constrained to unmanaged and read through value inputs; arguments 3 and 6 carry no constraint
/// and are read through object inputs, so they may hold references or nulls.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0048<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// The value of the first method argument
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// The value of the second method argument
	/// </summary>
	public ValueInput<T1> Arg1;

	/// <summary>
	/// The value of the third method argument
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// The value or object reference of the fourth method argument
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// The value of the fifth method argument
	/// </summary>
	public ValueInput<T4> Arg4;

	/// <summary>
	/// The value of the sixth method argument
	/// </summary>
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The value or object reference of the seventh method argument
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// The value of the eighth method argument
	/// </summary>
	public ValueInput<T7> Arg7;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// Inputs are read in argument order, Arg0 to Arg7, before the call; reordering these reads
		// changes which inputs are evaluated first if evaluation has side effects. An unconnected
		// input yields default(T), so a value argument arrives as zero and an object argument as
		// null.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// The method runs only after all eight inputs are evaluated, so an exception thrown while
		// reading an input means the method is never called.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Wraps an eight-argument function whose result is unmanaged, so it is exposed through a value
/// output. Use the object variant when the result type is not unmanaged.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0048<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// The value of the first method argument
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// The value of the second method argument
	/// </summary>
	public ValueInput<T1> Arg1;

	/// <summary>
	/// The value of the third method argument
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// The value or object reference of the fourth method argument
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// The value of the fifth method argument
	/// </summary>
	public ValueInput<T4> Arg4;

	/// <summary>
	/// The value of the sixth method argument
	/// </summary>
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The value or object reference of the seventh method argument
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// The value of the eighth method argument
	/// </summary>
	public ValueInput<T7> Arg7;

	/// <summary>
	/// The value that was returned by the method
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// The result is written only if the call returns; if it throws, Result keeps whatever it
		// held before.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}

	/// <summary>
	/// Result is readonly and created here with this node as owner, so it exists before any Execute
	/// call writes to it.
	/// </summary>
	public SyncValueFunctionProxy_0048()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Same as the value function proxy, but TResult is unconstrained and exposed through an object
/// output, so the result may be a reference or null.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0048<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// The value of the first method argument
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// The value of the second method argument
	/// </summary>
	public ValueInput<T1> Arg1;

	/// <summary>
	/// The value of the third method argument
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// The value or object reference of the fourth method argument
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// The value of the fifth method argument
	/// </summary>
	public ValueInput<T4> Arg4;

	/// <summary>
	/// The value of the sixth method argument
	/// </summary>
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The value or object reference of the seventh method argument
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// The value of the eighth method argument
	/// </summary>
	public ValueInput<T7> Arg7;

	/// <summary>
	/// The value that was returned by the method
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// A null result from the method is written to the output as is.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}

	public SyncObjectFunctionProxy_0048()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Wraps an eight-argument method returning Task. The node's own Execute completes only when that
/// task completes, so anything that waits on this node waits for the wrapped method too.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0048<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// The value of the first method argument
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// The value of the second method argument
	/// </summary>
	public ValueInput<T1> Arg1;

	/// <summary>
	/// The value of the third method argument
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// The value or object reference of the fourth method argument
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// The value of the fifth method argument
	/// </summary>
	public ValueInput<T4> Arg4;

	/// <summary>
	/// The value of the sixth method argument
	/// </summary>
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The value or object reference of the seventh method argument
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// The value of the eighth method argument
	/// </summary>
	public ValueInput<T7> Arg7;

	/// <summary>
	/// All inputs are read synchronously before the first await, so they reflect the context as it
	/// was when execution began, not after the wrapped task finishes.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// A faulted or cancelled task rethrows here and propagates out of Execute. If the method
		// returns a null task, awaiting it throws.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Async counterpart of the value function proxy; TResult must be unmanaged and the awaited result
/// goes to a value output.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0048<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// The value of the first method argument
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// The value of the second method argument
	/// </summary>
	public ValueInput<T1> Arg1;

	/// <summary>
	/// The value of the third method argument
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// The value or object reference of the fourth method argument
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// The value of the fifth method argument
	/// </summary>
	public ValueInput<T4> Arg4;

	/// <summary>
	/// The value of the sixth method argument
	/// </summary>
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The value or object reference of the seventh method argument
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// The value of the eighth method argument
	/// </summary>
	public ValueInput<T7> Arg7;

	/// <summary>
	/// The value that was returned by the method
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// The result is written after the await, in whatever continuation the awaited task resumes
		// on; nothing is written if the task faults or is cancelled.
		TResult val9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, context);
	}

	public AsyncValueFunctionProxy_0048()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Async counterpart of the object function proxy; TResult is unconstrained and the awaited result
/// goes to an object output.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0048<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// The value of the first method argument
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// The value of the second method argument
	/// </summary>
	public ValueInput<T1> Arg1;

	/// <summary>
	/// The value of the third method argument
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// The value or object reference of the fourth method argument
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// The value of the fifth method argument
	/// </summary>
	public ValueInput<T4> Arg4;

	/// <summary>
	/// The value of the sixth method argument
	/// </summary>
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The value or object reference of the seventh method argument
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// The value of the eighth method argument
	/// </summary>
	public ValueInput<T7> Arg7;

	/// <summary>
	/// The value that was returned by the method
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// The awaited value, including null, is written to Result only once the task completes
		// successfully.
		TResult val9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, context);
	}

	public AsyncObjectFunctionProxy_0048()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Differs from the 0048 method proxy only in the first argument: T0 is unconstrained here and read
/// through an object input. Arguments 0, 3 and 6 are object inputs; 1, 2, 4, 5 and 7 are unmanaged
/// value inputs.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0049<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// The value or object reference of the first method argument
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// The value of the second method argument
	/// </summary>
	public ValueInput<T1> Arg1;

	/// <summary>
	/// The value of the third method argument
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// The value or object reference of the fourth method argument
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// The value of the fifth method argument
	/// </summary>
	public ValueInput<T4> Arg4;

	/// <summary>
	/// The value of the sixth method argument
	/// </summary>
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The value or object reference of the seventh method argument
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// The value of the eighth method argument
	/// </summary>
	public ValueInput<T7> Arg7;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// Arg0 is an object input here, so an unconnected first argument reaches the method as
		// null for reference types rather than as a zeroed value.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Like the 0048 value function proxy, but the first argument is an object input; TResult must
/// still be unmanaged for the value output.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0049<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// The value or object reference of the first method argument
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// The value of the second method argument
	/// </summary>
	public ValueInput<T1> Arg1;

	/// <summary>
	/// The value of the third method argument
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// The value or object reference of the fourth method argument
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// The value of the fifth method argument
	/// </summary>
	public ValueInput<T4> Arg4;

	/// <summary>
	/// The value of the sixth method argument
	/// </summary>
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The value or object reference of the seventh method argument
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// The value of the eighth method argument
	/// </summary>
	public ValueInput<T7> Arg7;

	/// <summary>
	/// The value that was returned by the method
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// The result is produced only after all eight inputs are read in order, and Result is
		// written only if the call returns normally.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}

	/// <summary>
	/// Creates the readonly Result output owned by this node; it must exist before Execute writes
	/// to it.
	/// </summary>
	public SyncValueFunctionProxy_0049()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Like the 0048 object function proxy, but the first argument is an object input. TResult is
/// unconstrained, so the result goes to an object output and may be null.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0049<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// The value or object reference of the first method argument
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// The value of the second method argument
	/// </summary>
	public ValueInput<T1> Arg1;

	/// <summary>
	/// The value of the third method argument
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// The value or object reference of the fourth method argument
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// The value of the fifth method argument
	/// </summary>
	public ValueInput<T4> Arg4;

	/// <summary>
	/// The value of the sixth method argument
	/// </summary>
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The value or object reference of the seventh method argument
	/// </summary>
	public ObjectInput<T6> Arg6;

	/// <summary>
	/// The value of the eighth method argument
	/// </summary>
	public ValueInput<T7> Arg7;

	/// <summary>
	/// The value that was returned by the method
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// Whatever the function returns, null included, is written to Result unchanged; an
		// exception leaves Result unwritten.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}

	/// <summary>
	/// Result is assigned once here since it is readonly; Execute writes through it on every run.
	/// </summary>
	public SyncObjectFunctionProxy_0049()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
