/*
 * Wraps a seven-argument delegate as a graph node, one class for each mix of value and object
 * arguments and each return shape. Each Execute override receives the delegate and the execution
 * context. It reads the seven inputs in order from Arg0 to Arg6, calls the delegate with them,
 * and, for function variants, writes the return value to Result. Value inputs and ValueOutput are
 * used only for type parameters constrained to unmanaged, and object inputs and ObjectOutput for
 * the rest. The async variants evaluate every input before the first await, so the arguments
 * reflect the context at the moment Execute starts.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Arguments 0, 1, 4 and 6 are unmanaged and read through value inputs, while 2, 3 and 5 are read
/// through object inputs. TResult must also be unmanaged because it goes to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_002C<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	/// <summary>
	/// Readonly, so it can only be set in the constructor, which builds it with this node as owner;
	/// the same output instance is written on every execution.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// All seven Evaluate calls finish before the delegate runs. If the delegate's task faults or
	/// is cancelled, the await rethrows and Result.Write is not reached.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Value inputs receive default(T) as Evaluate's second argument, which is 0 for an int or
		// false for a bool. Object inputs are evaluated with the context alone.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// The awaited value is written with the same context the inputs were read from, so the
		// result lands in that execution's output slot.
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	/// <summary>
	/// Result is assigned here rather than at its declaration so that this can be passed as its
	/// owner.
	/// </summary>
	public AsyncValueFunctionProxy_002C()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same argument layout as AsyncValueFunctionProxy_002C, but TResult has no constraint, so
/// reference and other managed results are written through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_002C<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// Mirrors the value-result variant: the inputs are evaluated first, then the delegate is
	/// awaited, then the result is written, and a faulted task skips the write.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public AsyncObjectFunctionProxy_002C()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Here Arg0 is an object input, and only arguments 1, 4 and 6 are constrained to unmanaged value
/// inputs. The delegate is an Action, so the node has no Result output.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_002D<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T1 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	/// <summary>
	/// The call is synchronous and its return is discarded; any exception from the delegate
	/// propagates out of Execute unchanged.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Synchronous counterpart of AsyncValueFunctionProxy_002D; TResult must be unmanaged because the
/// return value goes to a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_002D<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// The delegate's return value is written immediately after the call, within the same
		// Execute invocation.
		Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public SyncValueFunctionProxy_002D()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same layout as SyncValueFunctionProxy_002D, with an unconstrained TResult written through an
/// ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_002D<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public SyncObjectFunctionProxy_002D()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// The delegate returns a plain Task, so Execute completes only when that task completes and
/// nothing is written afterwards.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_002D<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T1 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// Awaiting rather than returning the task keeps exceptions surfacing through this async
		// method.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Awaited counterpart of SyncValueFunctionProxy_002D, with the same object and value argument
/// layout and an unmanaged TResult.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_002D<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public AsyncValueFunctionProxy_002D()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Awaited counterpart of SyncObjectFunctionProxy_002D; TResult is unconstrained and goes to an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_002D<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public AsyncObjectFunctionProxy_002D()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// In this layout Arg0 is back to a value input, while Arg1 through Arg3 and Arg5 are object
/// inputs. The delegate is an Action, so no output is declared.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_002E<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	/// <summary>
	/// The inputs are read from Arg0 to Arg6, and the delegate runs only after all seven have been
	/// evaluated.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Function form of SyncMethodProxy_002E; the unmanaged TResult is written to a ValueOutput created
/// in the constructor.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_002E<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// The return value goes straight to Result under the current context, so a later execution
		// overwrites it with its own value.
		Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public SyncValueFunctionProxy_002E()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
