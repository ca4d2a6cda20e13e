/*
 * Wraps a delegate taking five arguments as a graph node. Each class reads its five inputs from
 * the execution context, calls the delegate, and for function variants writes the return value to
 * Result. Sync classes derive from DataModelMethodProxy and run the delegate inline; async classes
 * derive from DataModelAsyncMethodProxy and await the returned Task. Within a suffix group the
 * input slots follow the same pattern. A slot whose type parameter is constrained to unmanaged
 * uses ValueInput, and an unconstrained one uses ObjectInput. Value and Object function variants
 * differ only in whether TResult is unmanaged and, with it, whether Result is a ValueOutput or an
 * ObjectOutput.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Slot pattern for the 0006 group: Arg0, Arg3 and Arg4 are value inputs and Arg1 and Arg2 are
/// object inputs. TResult is unmanaged, so the awaited result goes to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0006<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// Inputs are plain public fields and are not created here; only the output is constructed in
	/// the constructor.
	/// </summary>
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	/// <summary>
	/// Readonly, so it can only be assigned in the constructor. Each instance owns exactly one
	/// output for its lifetime.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// Evaluates Arg0 through Arg4 in declaration order, passing default(T) as the second argument
	/// of each Evaluate call, for example 0 for an int slot. It then calls the delegate and awaits
	/// the task.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		// Result.Write comes after the await, so the output is written only once the task has
		// completed. If the task faults, the exception propagates and nothing is written.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(val, context);
	}

	/// <summary>
	/// Passes this so the new output is created with its owning node.
	/// </summary>
	public AsyncValueFunctionProxy_0006()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same slots and flow as the value variant above. TResult is unconstrained here, so the result is
/// written through an ObjectOutput and may be a reference type, including null.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0006<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult val = await method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(val, context);
	}

	public AsyncObjectFunctionProxy_0006()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Slot pattern for the 0007 group: Arg0, Arg1 and Arg2 are object inputs and Arg3 and Arg4 are
/// value inputs. This is an Action, so the node has no Result and exists only for the call's side
/// effects.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0007<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T3 : unmanaged where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;

	protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
	{
		// All five inputs are read before the call, so the delegate sees one consistent snapshot
		// of the context's values for this execution.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		// Runs inline on the caller's thread. An exception thrown by the delegate leaves Execute
		// without any further step.
		method(arg0, arg1, arg2, arg3, arg4);
	}
}
/// <summary>
/// Synchronous function with an unmanaged return type, using the 0007 slot pattern.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0007<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		// The return value is written in the same call that computed it, with no await between the
		// call and the write.
		TResult val = method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(val, context);
	}

	public SyncValueFunctionProxy_0007()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Object-returning counterpart of the class above. The return type is unconstrained, so null
/// results pass through to the ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0007<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T3 : unmanaged where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult val = method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(val, context);
	}

	public SyncObjectFunctionProxy_0007()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Async action: the delegate returns a plain Task, so the node awaits completion but has no output
/// to write.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0007<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T3 : unmanaged where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		// Awaiting here makes Execute's task finish only after the delegate's task, so any fault
		// surfaces through Execute.
		await method(arg0, arg1, arg2, arg3, arg4);
	}
}
/// <summary>
/// Async value function for the 0007 slot pattern. The result is written after the await, as in the
/// 0006 version.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0007<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult val = await method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(val, context);
	}

	public AsyncValueFunctionProxy_0007()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Async object function for the 0007 slot pattern, with TResult unconstrained and written to an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0007<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T3 : unmanaged where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult val = await method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(val, context);
	}

	public AsyncObjectFunctionProxy_0007()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Slot pattern for the 0008 group: Arg0, Arg1, Arg2 and Arg4 are value inputs and only Arg3 is an
/// object input, matching the one type parameter left without the unmanaged constraint.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0008<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;

	protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		// Arg3 is the only reference-capable argument in this group, so default(T3) may be null
		// when T3 is a reference type.
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		method(arg0, arg1, arg2, arg3, arg4);
	}
}
/// <summary>
/// Synchronous value function over the 0008 slot pattern. TResult must be unmanaged to fit the
/// ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0008<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult val = method(arg0, arg1, arg2, arg3, arg4);
		// Written immediately after the call returns. A throwing delegate skips this write.
		Result.Write(val, context);
	}

	public SyncValueFunctionProxy_0008()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Object-returning variant of the 0008 function. The flow is the same as the value variant, and
/// only the output kind differs.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0008<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult val = method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(val, context);
	}

	public SyncObjectFunctionProxy_0008()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Async action over the 0008 slot pattern. Execute completes when the delegate's Task completes,
/// and nothing is written.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0008<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		await method(arg0, arg1, arg2, arg3, arg4);
	}
}
/// <summary>
/// Async value function over the 0008 slot pattern. Inputs are evaluated before the delegate
/// starts, not after any await.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0008<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult val = await method(arg0, arg1, arg2, arg3, arg4);
		// Reached only after the awaited task completes successfully.
		Result.Write(val, context);
	}

	public AsyncValueFunctionProxy_0008()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
