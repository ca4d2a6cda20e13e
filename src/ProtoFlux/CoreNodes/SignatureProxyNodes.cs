/*
 * Nine generic node classes each call an eight-parameter delegate, handed to an overridden
 * Execute, after reading its eight arguments from node inputs. A type parameter constrained to
 * unmanaged gets a ValueInput and every other one gets an ObjectInput: in the 00DF classes only T5
 * is constrained that way, and in the 00E0 classes T0 through T4 are. Execute reads all eight
 * inputs in order with one context, calls the delegate with them, and in the function variants
 * writes the return value to Result. Value and object function variants differ only in whether
 * TResult is unmanaged, which decides between a ValueOutput and an ObjectOutput. Async variants
 * await the delegate's task before writing, while sync variants call it directly.
 */
using FenrefenEngine.ProtoFlux;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;
namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Arg5 is the only ValueInput here because T5 alone carries the unmanaged constraint. In this file
/// ValueInput is only paired with unmanaged type arguments, so changing the constraint means
/// changing the field kind too.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_00DF<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// All eight inputs are read before the delegate runs, so they are evaluated before the first
	/// await. The returned Task completes only when the delegate's task does, and an exception or
	/// fault from the delegate surfaces here through the await.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// Passing default(T0) supplies null for a reference type or zero for a number as the
		// second Evaluate argument. The reads run in argument order, starting with Arg0.
		var arg0 = Arg0.Evaluate(context, default(T0));
		var arg1 = Arg1.Evaluate(context, default(T1));
		var arg2 = Arg2.Evaluate(context, default(T2));
		var arg3 = Arg3.Evaluate(context, default(T3));
		var arg4 = Arg4.Evaluate(context, default(T4));
		var arg5 = Arg5.Evaluate(context, default(T5));
		var arg6 = Arg6.Evaluate(context, default(T6));
		var arg7 = Arg7.Evaluate(context, default(T7));
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// This class shares its display name with the object variant below. It is the one that fits when
/// TResult is unmanaged, which lets Result be a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_00DF<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
where T5 : unmanaged
where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Result is readonly, so it can only be assigned in the constructor, which creates it and
	/// passes this node in.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context, default(T0));
		var arg1 = Arg1.Evaluate(context, default(T1));
		var arg2 = Arg2.Evaluate(context, default(T2));
		var arg3 = Arg3.Evaluate(context, default(T3));
		var arg4 = Arg4.Evaluate(context, default(T4));
		var arg5 = Arg5.Evaluate(context, default(T5));
		var arg6 = Arg6.Evaluate(context, default(T6));
		var arg7 = Arg7.Evaluate(context, default(T7));
		// Write runs only after the task completes with a value. If the delegate throws or its
		// task faults, the await rethrows and Result is not written.
		var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(result, context);
	}

	public AsyncValueFunctionProxy_00DF()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Inputs and flow match the value variant above, but TResult has no constraint. A reference type
/// such as string fits, and the result goes to an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_00DF<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context, default(T0));
		var arg1 = Arg1.Evaluate(context, default(T1));
		var arg2 = Arg2.Evaluate(context, default(T2));
		var arg3 = Arg3.Evaluate(context, default(T3));
		var arg4 = Arg4.Evaluate(context, default(T4));
		var arg5 = Arg5.Evaluate(context, default(T5));
		var arg6 = Arg6.Evaluate(context, default(T6));
		var arg7 = Arg7.Evaluate(context, default(T7));
		var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Whatever the awaited task yields, null included, is written using the same context the
		// inputs were read with.
		Result.Write(result, context);
	}

	public AsyncObjectFunctionProxy_00DF()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// This is the synchronous counterpart for the 00E0 argument shape. T0 through T4 are unmanaged and
/// read through ValueInput, while T5 through T7 go through ObjectInput. The delegate is an Action,
/// so the node has no output.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_00E0<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
where T0 : unmanaged
where T1 : unmanaged
where T2 : unmanaged
where T3 : unmanaged
where T4 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Nothing is awaited, so the delegate runs to completion inside Execute and any exception it
	/// throws propagates straight out.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context, default(T0));
		var arg1 = Arg1.Evaluate(context, default(T1));
		var arg2 = Arg2.Evaluate(context, default(T2));
		var arg3 = Arg3.Evaluate(context, default(T3));
		var arg4 = Arg4.Evaluate(context, default(T4));
		var arg5 = Arg5.Evaluate(context, default(T5));
		var arg6 = Arg6.Evaluate(context, default(T6));
		var arg7 = Arg7.Evaluate(context, default(T7));
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// In this non-async value function, the Func's return value goes to Result with no await in
/// between.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_00E0<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
where T0 : unmanaged
where T1 : unmanaged
where T2 : unmanaged
where T3 : unmanaged
where T4 : unmanaged
where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context, default(T0));
		var arg1 = Arg1.Evaluate(context, default(T1));
		var arg2 = Arg2.Evaluate(context, default(T2));
		var arg3 = Arg3.Evaluate(context, default(T3));
		var arg4 = Arg4.Evaluate(context, default(T4));
		var arg5 = Arg5.Evaluate(context, default(T5));
		var arg6 = Arg6.Evaluate(context, default(T6));
		var arg7 = Arg7.Evaluate(context, default(T7));
		var result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// For an int TResult, a delegate returning 7 leads to Write being called with 7 and the
		// same context. If the delegate throws, this line is skipped.
		Result.Write(result, context);
	}

	public SyncValueFunctionProxy_00E0()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// This is the object-output twin of the class above, with the same 00E0 input shape and an
/// unconstrained TResult.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_00E0<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
where T0 : unmanaged
where T1 : unmanaged
where T2 : unmanaged
where T3 : unmanaged
where T4 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context, default(T0));
		var arg1 = Arg1.Evaluate(context, default(T1));
		var arg2 = Arg2.Evaluate(context, default(T2));
		var arg3 = Arg3.Evaluate(context, default(T3));
		var arg4 = Arg4.Evaluate(context, default(T4));
		var arg5 = Arg5.Evaluate(context, default(T5));
		var arg6 = Arg6.Evaluate(context, default(T6));
		var arg7 = Arg7.Evaluate(context, default(T7));
		var result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(result, context);
	}

	/// <summary>
	/// The constructor is the only place the readonly Result can be assigned, and it is created
	/// with this node passed in.
	/// </summary>
	public SyncObjectFunctionProxy_00E0()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// The 00E0 input shape is combined with an awaited Task and no result. The flow matches
/// AsyncMethodProxy_00DF apart from which arguments are value inputs.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_00E0<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
where T0 : unmanaged
where T1 : unmanaged
where T2 : unmanaged
where T3 : unmanaged
where T4 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context, default(T0));
		var arg1 = Arg1.Evaluate(context, default(T1));
		var arg2 = Arg2.Evaluate(context, default(T2));
		var arg3 = Arg3.Evaluate(context, default(T3));
		var arg4 = Arg4.Evaluate(context, default(T4));
		var arg5 = Arg5.Evaluate(context, default(T5));
		var arg6 = Arg6.Evaluate(context, default(T6));
		var arg7 = Arg7.Evaluate(context, default(T7));
		// Awaiting here keeps Execute's task pending until the delegate's task finishes, so a
		// fault in it is rethrown from Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// The 00E0 input shape is combined with an awaited result whose unmanaged TResult allows a
/// ValueOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_00E0<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
where T0 : unmanaged
where T1 : unmanaged
where T2 : unmanaged
where T3 : unmanaged
where T4 : unmanaged
where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context, default(T0));
		var arg1 = Arg1.Evaluate(context, default(T1));
		var arg2 = Arg2.Evaluate(context, default(T2));
		var arg3 = Arg3.Evaluate(context, default(T3));
		var arg4 = Arg4.Evaluate(context, default(T4));
		var arg5 = Arg5.Evaluate(context, default(T5));
		var arg6 = Arg6.Evaluate(context, default(T6));
		var arg7 = Arg7.Evaluate(context, default(T7));
		// Every argument is fixed before the call, so a change to an input while the task is
		// pending does not reach the delegate.
		var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(result, context);
	}

	public AsyncValueFunctionProxy_00E0()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same 00E0 inputs as the class above, but TResult is unconstrained, so the awaited result goes to
/// an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_00E0<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
where T0 : unmanaged
where T1 : unmanaged
where T2 : unmanaged
where T3 : unmanaged
where T4 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context, default(T0));
		var arg1 = Arg1.Evaluate(context, default(T1));
		var arg2 = Arg2.Evaluate(context, default(T2));
		var arg3 = Arg3.Evaluate(context, default(T3));
		var arg4 = Arg4.Evaluate(context, default(T4));
		var arg5 = Arg5.Evaluate(context, default(T5));
		var arg6 = Arg6.Evaluate(context, default(T6));
		var arg7 = Arg7.Evaluate(context, default(T7));
		var result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The write happens only after the await resumes, and it uses the context captured when
		// Execute began.
		Result.Write(result, context);
	}

	public AsyncObjectFunctionProxy_00E0()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
