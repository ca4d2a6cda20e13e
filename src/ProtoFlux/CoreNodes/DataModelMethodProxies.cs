/*
 * Wraps a delegate with five parameters as a graph node. Each input is a ValueInput when its type
 * parameter is constrained to unmanaged, and an ObjectInput otherwise. Every Execute override
 * reads Arg0 through Arg4 from the same context, in order, before calling the delegate. The
 * function variants then write the return value to Result, also through that context. The async
 * variants await the returned task first, so Result is written only after the task completes. Each
 * group of six classes differs from the next only in which arguments take value inputs.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Runs a void delegate. Arg0 to Arg2 are value inputs, while Arg3 and Arg4 are object inputs,
/// matching the unmanaged constraints on T0 to T2.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0018<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged
{
	/// <summary>
	/// Connected in the graph rather than assigned here; Execute reads it once per run.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Evaluates all five inputs before the call, left to right, so a side effect in Arg0's source
	/// happens before Arg1 is read. If the delegate throws, the exception leaves Execute.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		method(arg0, arg1, arg2, arg3, arg4);
	}
}
/// <summary>
/// Same argument layout as SyncMethodProxy_0018, but the delegate returns TResult. Because TResult
/// is constrained to unmanaged, the result goes out through a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0018<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	/// <summary>
	/// Readonly and created once in the constructor, so the output port stays the same object for
	/// the node's lifetime.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_0018()
	{
		// Passing this gives the output its owning node.
		Result = new ValueOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		// If the delegate throws, the next line never runs and Result keeps whatever it held
		// before.
		TResult val = method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(val, context);
	}
}
/// <summary>
/// Shares the "Function Proxy" name with the value variant above. The only difference is that
/// TResult has no unmanaged constraint, so the result goes through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0018<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	/// <summary>
	/// An ObjectOutput is needed because TResult may be a reference type here.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_0018()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		TResult val = method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(val, context);
	}
}
/// <summary>
/// Async counterpart of SyncMethodProxy_0018. The delegate returns a Task and has no result value.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0018<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	/// <summary>
	/// The inputs are read synchronously before the first await, so their values come from the
	/// context as it stood when Execute started.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		// Awaiting means a faulted task's exception surfaces from this Execute, and the returned
		// task completes only after the delegate's task does.
		await method(arg0, arg1, arg2, arg3, arg4);
	}
}
/// <summary>
/// Async function with an unmanaged TResult, written through a ValueOutput once the awaited task
/// yields its value.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0018<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_0018()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		// The write on the next line waits for the task. If the task faults, the await rethrows
		// and Result is not written.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(val, context);
	}
}
/// <summary>
/// Async function whose TResult may be any type, so the result goes through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0018<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_0018()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		// Writes to the same context the inputs were read from, after the await resumes.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(val, context);
	}
}
/// <summary>
/// Here Arg0 becomes an object input, because T0 has no unmanaged constraint in this group. Only T1
/// and T2 stay value inputs.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0019<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T1 : unmanaged where T2 : unmanaged
{
	/// <summary>
	/// ObjectInput, since T0 is unconstrained in this group.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		method(arg0, arg1, arg2, arg3, arg4);
	}
}
/// <summary>
/// Arg0, Arg3 and Arg4 are object inputs, Arg1 and Arg2 are value inputs, and the unmanaged TResult
/// goes out through a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0019<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T1 : unmanaged where T2 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_0019()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
	{
		// The evaluation order matches the delegate's parameter order, so argN always feeds
		// parameter N.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		TResult val = method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(val, context);
	}
}
/// <summary>
/// Same inputs as SyncValueFunctionProxy_0019, with an unconstrained TResult written through an
/// ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0019<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T1 : unmanaged where T2 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_0019()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		TResult val = method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(val, context);
	}
}
/// <summary>
/// Async void-style call with this group's input layout. The delegate's Task is awaited and nothing
/// is written.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0019<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T1 : unmanaged where T2 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		await method(arg0, arg1, arg2, arg3, arg4);
	}
}
/// <summary>
/// Awaits the delegate and writes the unmanaged result to a ValueOutput, with Arg0 read as an
/// object input.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0019<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_0019()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		TResult val = await method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(val, context);
	}
}
/// <summary>
/// Awaits the delegate and writes a result of any type to an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0019<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_0019()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		TResult val = await method(arg0, arg1, arg2, arg3, arg4);
		Result.Write(val, context);
	}
}
/// <summary>
/// A further layout: T0 and T2 are unmanaged, so Arg0 and Arg2 are value inputs and Arg1, Arg3 and
/// Arg4 are object inputs.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_001A<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T0 : unmanaged where T2 : unmanaged
{
	public ValueInput<T0> Arg0;

	/// <summary>
	/// ObjectInput because T1 carries no unmanaged constraint in this class.
	/// </summary>
	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		// The call happens only after all five inputs have been evaluated. Any exception thrown
		// while evaluating an input stops Execute before the delegate runs.
		method(arg0, arg1, arg2, arg3, arg4);
	}
}
