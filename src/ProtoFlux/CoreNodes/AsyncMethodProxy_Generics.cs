/*
 * Nine ProtoFlux node classes, each wrapping a delegate of eight parameters that the
 * DataModelMethodProxy or DataModelAsyncMethodProxy base hands to Execute along with the engine
 * context. In every Execute, the node reads its eight inputs in order from Arg0 to Arg7, calls the
 * delegate with them, and, for function variants, writes the returned value to Result. Each type
 * parameter constrained to unmanaged is read through a ValueInput, and every other one through an
 * ObjectInput. The _0013 and _0014 suffixes mark two layouts that differ in which argument
 * positions are value inputs.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System.Threading.Tasks;
namespace FenrefenEngine.ProtoFlux.CoreNodes;
/// <summary>
/// Awaits a delegate returning a plain Task, so this node has no output. In the _0013 layout,
/// arguments 0, 1 and 4 are object inputs and arguments 2, 3, 5, 6 and 7 are value inputs, matching
/// the unmanaged constraints.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0013<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// Inputs are public fields so the node system can bind them; the field kind must match the
	/// constraint on its type parameter, since ValueInput is used only where Tn is unmanaged.
	/// </summary>
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	/// <summary>
	/// Each input is evaluated with default(Tn) as its second argument, which is null for reference
	/// types and zero-filled for unmanaged types. All eight reads run synchronously before the
	/// first await, so they see the context as it stands when the node fires.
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
		// Awaiting here means the returned Task completes only when the delegate's task does, and
		// any exception from that task is rethrown to the caller.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Same inputs as the async method node, but the delegate yields Task&lt;TResult&gt;, and TResult
/// is constrained to unmanaged so the result can go to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0013<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;

	/// <summary>
	/// Readonly, so it can be assigned only in the constructor, which creates it with this node as
	/// owner.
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
		// Result is written only after the task finishes; if the task faults, the await throws and
		// Result.Write is never reached.
		TResult i = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(i, context);
	}

	/// <summary>
	/// Creates the output with the node passed in, so every instance owns its own Result.
	/// </summary>
	public AsyncValueFunctionProxy_0013()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Object-result twin of the value function node: TResult has no constraint, so the result goes to
/// an ObjectOutput and may be null.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0013<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;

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
		// As in the value variant, the write happens after completion, so a faulted task leaves
		// Result unwritten.
		TResult i = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(i, context);
	}

	public AsyncObjectFunctionProxy_0013()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Synchronous counterpart using an Action, in the _0014 layout: arguments 2 and 4 are object
/// inputs and arguments 0, 1, 3, 5, 6 and 7 are value inputs.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0014<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	/// <summary>
	/// Returns void, so the delegate runs to completion inside this call and any exception it
	/// throws passes straight up to the base class.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// Arguments are passed positionally, so swapping input fields or type parameters would
		// silently reorder values of matching types.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Synchronous function in the _0014 layout whose unmanaged TResult is published through a
/// ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0014<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;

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
		// The result is written immediately after the call in the same context that supplied the
		// inputs.
		TResult i = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(i, context);
	}

	public SyncValueFunctionProxy_0014()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same as the synchronous value function, except TResult is unconstrained and written through an
/// ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0014<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;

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
		TResult i = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(i, context);
	}

	/// <summary>
	/// Result must be built here because it is readonly; leaving it unset would make the write in
	/// Execute fail on a null field.
	/// </summary>
	public SyncObjectFunctionProxy_0014()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Async method node in the _0014 layout; the only difference from the _0013 async method node is
/// which positions use value inputs.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0014<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;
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
		// Nothing is written after the await, so completion of the task is the node's only
		// observable result.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Async value function in the _0014 layout, combining that input pattern with an unmanaged TResult
/// sent to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0014<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;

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
		// The awaited value goes to Result only on success, as in the other async function nodes.
		TResult i = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(i, context);
	}

	public AsyncValueFunctionProxy_0014()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Async object function in the _0014 layout; TResult is unconstrained, so the awaited value goes
/// to an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0014<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;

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
		TResult i = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(i, context);
	}

	/// <summary>
	/// Creates the ObjectOutput with this node as owner, as each function node's constructor does.
	/// </summary>
	public AsyncObjectFunctionProxy_0014()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
