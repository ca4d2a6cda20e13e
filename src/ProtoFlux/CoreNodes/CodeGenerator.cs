/*
 * Wraps a delegate of eight arguments as a graph node: Execute reads each input from the context,
 * calls the delegate with those values, and for function variants writes its return value to
 * Result in that same context. Inputs bound to type parameters constrained to unmanaged are
 * ValueInput; the rest are ObjectInput. In every class here, Arg3 and Arg5 are value inputs. In
 * the _00D6 classes Arg0 is one as well, while the _00D7 classes read Arg0 as an object. Async
 * variants await the delegate's task before writing any result, and the sync variants return only
 * after the delegate does.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Awaits a Task-returning delegate and produces no output. T0, T3 and T5 must be unmanaged because
/// they are read through ValueInput; the other five parameters may be any type.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_00D6<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task>> where T0 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	/// <summary>
	/// T0 is unmanaged in this class, so Arg0 is a ValueInput. In the _00D7 classes below it
	/// becomes an ObjectInput.
	/// </summary>
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ObjectInput<T7> Arg7;
	protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task> method, FenrefenEngineContext context)
	{
		// All eight inputs are evaluated in order, Arg0 to Arg7, before the delegate runs. Because
		// this happens before the first await, every argument is read from the context as it
		// stands when Execute is entered.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// A faulted or cancelled task rethrows here and ends Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// TResult is constrained to unmanaged because the result goes to a ValueOutput. A reference-typed
/// result needs the object variant below, which carries the same display name.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_00D6<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ObjectInput<T7> Arg7;
	/// <summary>
	/// This field is readonly and assigned only in the constructor, so the node has a single output
	/// for its whole life.
	/// </summary>
	public readonly ValueOutput<TResult> Result;
	protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// The await completes before the write, so Result is never written with a value from an
		// unfinished task. If the task throws, the write is skipped.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}
	public AsyncValueFunctionProxy_00D6()
	{
		// The output is built with this node as its constructor argument, which ties it to this
		// instance.
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// This matches the value variant except that TResult has no constraint and goes to an
/// ObjectOutput. For example, a Task&lt;string&gt; result is handled here rather than by the value
/// variant.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_00D6<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ObjectInput<T7> Arg7;
	public readonly ObjectOutput<TResult> Result;
	protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The write uses the same context the inputs were read from, so the result lands in the
		// evaluation that ran this node.
		Result.Write(val, context);
	}
	public AsyncObjectFunctionProxy_00D6()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// This is the synchronous counterpart for an Action. Here T0 carries no constraint, so Arg0 is an
/// ObjectInput; only T3 and T5 must be unmanaged.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_00D7<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T3 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ObjectInput<T7> Arg7;
	/// <summary>
	/// Execute returns only after the delegate returns, and any exception from the delegate
	/// propagates to the caller unchanged.
	/// </summary>
	protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// Arguments are passed in declared order, so arg3 holds Arg3's value and matches
		// parameter T3.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// For example, Func&lt;string, object, object, int, object, float, object, object, bool&gt; fits
/// this class: int, float and bool satisfy the unmanaged constraints on T3, T5 and TResult.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_00D7<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ObjectInput<T7> Arg7;
	public readonly ValueOutput<TResult> Result;
	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// The delegate runs synchronously, and its return value is written at once in the same
		// context.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}
	public SyncValueFunctionProxy_00D7()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Use this one when TResult is a reference type or another type that is not unmanaged, which the
/// value variant above cannot take.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_00D7<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T3 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ObjectInput<T7> Arg7;
	public readonly ObjectOutput<TResult> Result;
	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// If the delegate throws, Result keeps whatever it held before, because the write is never
		// reached.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}
	public SyncObjectFunctionProxy_00D7()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// This has the same input layout as SyncMethodProxy_00D7, but the delegate returns a Task that is
/// awaited instead of a plain return.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_00D7<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task>> where T3 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ObjectInput<T7> Arg7;
	protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// Execute's own task completes only when the delegate's task does.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// This async value-returning variant requires T3, T5 and TResult to be unmanaged. Arg0 here is an
/// object input, unlike AsyncValueFunctionProxy_00D6.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_00D7<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>>> where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ObjectInput<T7> Arg7;
	public readonly ValueOutput<TResult> Result;
	protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The write happens only after the awaited task yields its value.
		Result.Write(val, context);
	}
	public AsyncValueFunctionProxy_00D7()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// This async variant has no constraint on TResult, so its result goes through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_00D7<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>>> where T3 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ObjectInput<T7> Arg7;
	public readonly ObjectOutput<TResult> Result;
	protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// A faulted task rethrows at this await, so the write after it does not run.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}
	public AsyncObjectFunctionProxy_00D7()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
