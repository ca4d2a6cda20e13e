/*
 * Wraps delegates of four arguments as graph nodes. Each class reads its four inputs from a
 * FenrefenEngineContext and calls the delegate that its base proxy class passes to Execute.
 * Function forms then write the return value to a Result output in the same context. Sync classes
 * derive from DataModelMethodProxy and call the delegate directly. Async ones derive from
 * DataModelAsyncMethodProxy and await the returned Task before any write. The numbered families
 * differ in which arguments are constrained to unmanaged: those arguments use ValueInput and the
 * rest use ObjectInput, and an unmanaged TResult gets a ValueOutput while an unconstrained one
 * gets an ObjectOutput.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Function node where T0, T3 and the result are unmanaged. Arg0 and Arg3 are value ports and Arg1
/// and Arg2 are object ports, matching those constraints in each class, so changing a constraint
/// means changing the matching port type too.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0006<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T0 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// Input for the first delegate argument. It is evaluated once per Execute, before the other
	/// three.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	/// <summary>
	/// The field is readonly, so it can be assigned only in the constructor.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// Runs one call of the delegate in three steps. First the four inputs are evaluated in order,
	/// Arg0 to Arg3. Then the delegate runs once with them. Last, its return value is written to
	/// Result using the context the inputs were read from.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
	{
		// The second argument is default(T0), so for a numeric T0 it is 0 and for a reference type
		// it is null. Every input read in this file follows the same pattern.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		// If the delegate throws, the next line never runs and Result is not written during this
		// call.
		TResult value = method(arg0, arg1, arg2, arg3);
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_0006()
	{
		// Field initializers cannot refer to this, so an output that takes its owning node must be
		// built in the constructor.
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Same flow as the value function above, but TResult has no constraint. The result therefore goes
/// through an ObjectOutput and may be a reference type or null.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0006<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T0 : unmanaged where T3 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		TResult value = method(arg0, arg1, arg2, arg3);
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_0006()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Awaits a delegate that returns a plain Task and has no output port. Its arguments use the same
/// port kinds as the function proxies of this family.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0006<T0, T1, T2, T3> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task>> where T0 : unmanaged where T3 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		// Execute completes only when the returned task does. If that task faults, the await
		// rethrows its exception here.
		await method(arg0, arg1, arg2, arg3);
	}
}

/// <summary>
/// Async counterpart of the value function. The delegate returns Task&lt;TResult&gt; with an
/// unmanaged TResult, so the result uses a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0006<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		// Result is written only after the task completes. Nothing is written while the task is
		// pending, and nothing is written if it faults or is canceled.
		TResult value = await method(arg0, arg1, arg2, arg3);
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxy_0006()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Same as the class above, except that TResult is unconstrained and is written through an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0006<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		TResult value = await method(arg0, arg1, arg2, arg3);
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_0006()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Second family: only T3 is unmanaged, so Arg0 to Arg2 are object ports and Arg3 is a value port.
/// This class calls an Action and has no output.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0007<T0, T1, T2, T3> : DataModelMethodProxy<Action<T0, T1, T2, T3>> where T3 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	protected override void Execute(Action<T0, T1, T2, T3> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		// The action's side effects are this node's only outcome; nothing is written back to the
		// context.
		method(arg0, arg1, arg2, arg3);
	}
}

/// <summary>
/// Function form of the second family. TResult is unmanaged, so Result is a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0007<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T3 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		TResult value = method(arg0, arg1, arg2, arg3);
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_0007()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Object-result form of the second family. TResult is unconstrained and may be null.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0007<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T3 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		TResult value = method(arg0, arg1, arg2, arg3);
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_0007()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Async method form of the second family: it awaits the task and writes nothing.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0007<T0, T1, T2, T3> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task>> where T3 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		// An exception from the task surfaces here, after all four inputs have already been read.
		await method(arg0, arg1, arg2, arg3);
	}
}

/// <summary>
/// Async value-function form of the second family. It writes the awaited unmanaged result only
/// after the task completes.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0007<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T3 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		TResult value = await method(arg0, arg1, arg2, arg3);
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxy_0007()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Async object-function form of the second family, with an unconstrained TResult.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0007<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T3 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		TResult value = await method(arg0, arg1, arg2, arg3);
		// The value is written only after the await, so a faulted task leaves Result unwritten for
		// this call.
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy_0007()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Third family, the mirror of the second: T0, T1 and T2 are unmanaged value ports and T3 is an
/// object port. This class calls an Action and has no output.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0008<T0, T1, T2, T3> : DataModelMethodProxy<Action<T0, T1, T2, T3>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	protected override void Execute(Action<T0, T1, T2, T3> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		// Arg3 is an object port, so its fallback of default(T3) is null when T3 is a reference
		// type.
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		method(arg0, arg1, arg2, arg3);
	}
}

/// <summary>
/// Function form of the third family. TResult is unmanaged and goes through a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0008<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		TResult value = method(arg0, arg1, arg2, arg3);
		Result.Write(value, context);
	}

	public SyncValueFunctionProxy_0008()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Object-result form of the third family. TResult is unconstrained and goes through an
/// ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0008<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		TResult value = method(arg0, arg1, arg2, arg3);
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy_0008()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}

/// <summary>
/// Async method form of the third family. Execute completes when the awaited task does, and there
/// is no result to write.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0008<T0, T1, T2, T3> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	protected override async Task Execute(Func<T0, T1, T2, T3, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		await method(arg0, arg1, arg2, arg3);
	}
}
