/*
 * Wraps a seven-parameter delegate as a graph node. Each class has one input field per parameter,
 * and its Execute override evaluates those inputs in order from Arg0 to Arg6, passes the values to
 * the delegate and, in the function variants, writes the return value to Result. Generic types
 * constrained to unmanaged get a ValueInput or ValueOutput, and the rest get an ObjectInput or
 * ObjectOutput. The synchronous variants derive from DataModelMethodProxy, while the async
 * variants derive from DataModelAsyncMethodProxy and await the delegate's Task before writing.
 * Classes that share a numeric suffix share one input layout.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Awaits the delegate and stores its value in Result. TResult must be unmanaged, so a delegate
/// returning Task&lt;float&gt; fits here, while one returning Task&lt;string&gt; fits only the
/// object variant below.
/// </summary>
[NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0054<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// Arg0, Arg1, Arg3 and Arg5 are value inputs because their types are constrained to unmanaged.
	/// Arg2, Arg4 and Arg6 accept any type, so they are object inputs.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Readonly, so it is assigned once in the constructor and the same output instance serves
	/// every run of Execute.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// No await comes before these reads, so all seven inputs are evaluated before the method can
	/// suspend, against the context as it is on entry.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		// The second argument is default(T0). For an unmanaged type that is the zero-filled value,
		// for example 0 for int.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// If the returned task faults, the exception propagates out of Execute and the write below
		// is skipped for this run.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// This write happens only after the awaited task completes, not when Execute first returns
		// its Task to the caller.
		Result.Write(result, context);
	}

	public AsyncValueFunctionProxy_0054()
	{
		// Assigned here rather than at the declaration because it needs this, and a field
		// initializer cannot reference the instance.
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same input layout as the value variant above, but TResult has no unmanaged constraint, so
/// reference results such as string fit and are written through an ObjectOutput.
/// </summary>
[NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0054<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	/// <summary>
	/// ObjectOutput places no constraint on TResult, so the delegate may hand back a reference,
	/// including null.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(result, context);
	}

	public AsyncObjectFunctionProxy_0054()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Calls an Action, so there is no value to write back and no Result field. Arg0 is an object input
/// here, unlike in the 0054 classes, because T0 carries no unmanaged constraint.
/// </summary>
[NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_0055<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Inputs are evaluated in parameter order, so any effect one evaluation has on the context
	/// occurs before the inputs with higher indices are read.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		// For an object input, the supplied default(T0) is null when T0 is a reference type.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// Nothing here catches, so an exception from the delegate propagates out of Execute
		// unchanged.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Synchronous counterpart of AsyncValueFunctionProxy_0055 with the same input layout. The result
/// is written within the same call, with no awaiting.
/// </summary>
[NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_0055<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// The call and the write below happen in one synchronous step, so Result is set by the
		// time Execute returns unless the delegate throws.
		TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(result, context);
	}

	public SyncValueFunctionProxy_0055()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Synchronous object-result variant. Because TResult is unconstrained, a reference return value,
/// or null, flows into the ObjectOutput.
/// </summary>
[NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_0055<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// The write follows the call directly, so a throwing delegate leaves this run without a
		// write.
		Result.Write(result, context);
	}

	public SyncObjectFunctionProxy_0055()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Awaits a plain Task, so the delegate's completion is observed, but there is no value and no
/// Result output.
/// </summary>
[NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_0055<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// Execute's own Task completes when this awaited task does, and a fault or cancellation of
		// the delegate's task surfaces through it.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Async value-result variant with the 0055 layout: object, value, object, value, object, value,
/// object.
/// </summary>
[NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0055<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// Reads all seven inputs before the first await, then writes Result only after the delegate's
	/// task finishes.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(result, context);
	}

	public AsyncValueFunctionProxy_0055()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same as the value variant above, except that TResult is unconstrained and goes through an
/// ObjectOutput.
/// </summary>
[NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0055<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(result, context);
	}

	public AsyncObjectFunctionProxy_0055()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// The layout differs from 0055 in its first two inputs. Arg0 is a value input and Arg1 an object
/// input, following the unmanaged constraint on T0 rather than T1, while Arg2 onward match the
/// shared pattern.
/// </summary>
[NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_0056<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	/// <summary>
	/// The delegate returns nothing, so this method's only effect beyond reading the inputs is the
	/// call itself.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Synchronous value-result variant with the 0056 layout. TResult must be unmanaged, for example
/// int or a struct with no reference fields.
/// </summary>
[NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_0056<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// For an unmanaged TResult, the write copies the value itself, so later changes the
		// delegate makes to its own state do not alter what Result holds.
		TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(result, context);
	}

	/// <summary>
	/// Each constructed node gets its own ValueOutput instance, so two nodes of this type never
	/// share one Result.
	/// </summary>
	public SyncValueFunctionProxy_0056()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
