/*
 * Exposes delegates with seven parameters as graph nodes: each class reads its seven inputs in
 * order from the engine context and passes them to the delegate it receives in Execute, and
 * function variants write the return value to their Result output. In the 0047 classes, parameters
 * 3 to 5 come through value inputs and the others through object inputs. In the 0048 classes,
 * parameters 0, 1, 2, 4 and 5 come through value inputs and 3 and 6 through object inputs,
 * matching the unmanaged constraints. Synchronous classes finish within Execute, while async ones
 * write their result only after the awaited task completes.
 */
using FenrefenEngine.ProtoFlux;
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous function node whose TResult has no unmanaged constraint, so the return value goes to
/// an ObjectOutput rather than a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0047<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	/// <summary>
	/// Object inputs carry the parameters whose type parameter has no unmanaged constraint.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	/// <summary>
	/// ValueInput needs an unmanaged type, which is why T3, T4 and T5 carry that constraint; moving
	/// a parameter to the other input kind means changing its where clause as well.
	/// </summary>
	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Readonly, so the constructor is the only place that can assign it.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// All seven inputs are evaluated in declaration order before the delegate runs, so each is
	/// read even if the delegate ignores it; an exception thrown by the delegate leaves Write
	/// unreached.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult item = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// Write takes its value by in reference, which needs a variable, so the return value is
		// held in a local first; the context is cast because Write takes an ExecutionContext.
		Result.Write(in item, (ExecutionContext)context);
	}

	/// <summary>
	/// Creates the output with this node as its owner.
	/// </summary>
	public SyncObjectFunctionProxy_0047()
	{
		Result = new ObjectOutput<TResult>((Node)this);
	}
}

/// <summary>
/// Async action node with no output; the delegate's Task carries only completion or failure.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0047<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Inputs are evaluated before the delegate is invoked, so they hold the values present when
	/// Execute starts, not when the task finishes.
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
		// Awaiting passes any exception from the task on to whoever awaits Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}

/// <summary>
/// Same flow as the object variant below, but TResult is constrained to unmanaged so the awaited
/// value can go to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0047<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// The result exists only once the task completes; if the task faults, the await throws and
		// Write below is never reached.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// Held in a local for the in argument, as in the synchronous variants.
		Result.Write(in value, (ExecutionContext)context);
	}

	/// <summary>
	/// Creates the value output owned by this node.
	/// </summary>
	public AsyncValueFunctionProxy_0047()
	{
		Result = new ValueOutput<TResult>((Node)this);
	}
}

/// <summary>
/// Unconstrained TResult, so the awaited value is written to an ObjectOutput instead.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0047<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Write happens after the await, so the output changes later than the inputs were read.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(in value, (ExecutionContext)context);
	}

	public AsyncObjectFunctionProxy_0047()
	{
		Result = new ObjectOutput<TResult>((Node)this);
	}
}

/// <summary>
/// Action node for the 0048 layout, with no return value and therefore no output field.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0048<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	/// <summary>
	/// T3 and T6 have no unmanaged constraint in this layout, so Arg3 and Arg6 are its only object
	/// inputs.
	/// </summary>
	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// The delegate runs within Execute, so the node is done when it returns.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}

/// <summary>
/// 0048 layout with an unmanaged TResult, so the return value goes to a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0048<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Stored in a local because Write below takes it by in reference.
		TResult item = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(in item, (ExecutionContext)context);
	}

	/// <summary>
	/// Readonly Result must be set here, with this node as its owner.
	/// </summary>
	public SyncValueFunctionProxy_0048()
	{
		Result = new ValueOutput<TResult>((Node)this);
	}
}

/// <summary>
/// 0048 layout with an unconstrained TResult, so the return value goes to an ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0048<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult item = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// The context is cast to ExecutionContext, the type Write expects.
		Result.Write(in item, (ExecutionContext)context);
	}

	/// <summary>
	/// Creates the object output owned by this node.
	/// </summary>
	public SyncObjectFunctionProxy_0048()
	{
		Result = new ObjectOutput<TResult>((Node)this);
	}
}

/// <summary>
/// Async action node for the 0048 layout, with no output.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0048<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	/// <summary>
	/// Arguments are read before the delegate is called, not after the task completes.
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
		// Exceptions from the task propagate out of Execute through this await.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}

/// <summary>
/// Async 0048 variant whose unmanaged TResult is written to a ValueOutput after the task completes.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0048<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// If the task faults, the await throws and Result is not written.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(in value, (ExecutionContext)context);
	}

	/// <summary>
	/// Creates the value output owned by this node.
	/// </summary>
	public AsyncValueFunctionProxy_0048()
	{
		Result = new ValueOutput<TResult>((Node)this);
	}
}

/// <summary>
/// Async 0048 variant whose unconstrained TResult is written to an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0048<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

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
		// Runs only after a successful await, passing the local by in reference.
		Result.Write(in value, (ExecutionContext)context);
	}

	public AsyncObjectFunctionProxy_0048()
	{
		// Creates the object output owned by this node.
		Result = new ObjectOutput<TResult>((Node)this);
	}
}
