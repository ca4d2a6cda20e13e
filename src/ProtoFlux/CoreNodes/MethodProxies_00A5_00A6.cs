/*
 * Wraps a delegate with eight parameters as a graph node: each class declares one input per
 * parameter and, when executed, evaluates them against the context in order Arg0 to Arg7. It then
 * calls the delegate it receives with those values. Function variants also write the returned
 * value to their Result output, and async variants write it only after the returned task
 * completes. Whether a slot is a ValueInput or an ObjectInput follows its type's unmanaged
 * constraint. In the 00A5 classes slots 1, 3, 4 and 6 are value inputs, and in the 00A6 classes
 * slots 0, 3, 4 and 6 are.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using Elements.Core;
namespace FenrefenEngine.ProtoFlux.CoreNodes;
/// <summary>
/// Calls an eight-argument Action and produces no output; for example T1 = int becomes a
/// ValueInput&lt;int&gt;, while T0 = string stays an ObjectInput&lt;string&gt;.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_00A5<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// Object inputs carry the slots with no unmanaged constraint (0, 2, 5 and 7 here), so
	/// reference types are allowed in them.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	/// <summary>
	/// Value inputs carry the unmanaged slots (1, 3, 4 and 6 here); swapping a slot's input kind
	/// would break its constraint.
	/// </summary>
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// All eight inputs are evaluated before the call, in parameter order; if any Evaluate throws,
	/// the later inputs are not read and the delegate is not called.
	/// </summary>
	protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// Arguments are passed positionally, so arg0 to arg7 must stay lined up with T0 to T7.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Same inputs as the method proxy, but it calls a Func and exposes its return through a value
/// output, which is why TResult is also constrained to unmanaged.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_00A5<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// Readonly and set once in the constructor, so any code reading it gets the same output port
	/// for the node's whole life.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_00A5()
	{
		// The node itself is passed as the output's owner, tying the port to this instance.
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>((global::ProtoFlux.Core.Node)this);
	}

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// The delegate runs only after every input has been evaluated; if it throws, Result is not
		// written.
		TResult value9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The output is written through the same context the inputs were read from.
		Result.Write(value9, context);
	}
}
/// <summary>
/// Twin of the value function proxy for a TResult with no unmanaged constraint, so it uses an
/// ObjectOutput and can return reference types.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00A5<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_00A5()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>((global::ProtoFlux.Core.Node)this);
	}

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult value9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The value reaches Result only if the delegate returns normally.
		Result.Write(value9, context);
	}
}
/// <summary>
/// Async counterpart of the method proxy: the delegate returns a Task, and Execute completes when
/// that task does.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00A5<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// Every input is read before the first await, so their values come from the state at the
	/// moment the node starts.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// Awaiting ties this Execute's task to the delegate's task, and a fault from that task
		// comes out of Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Async function proxy for an unmanaged TResult; the delegate returns Task&lt;TResult&gt; and the
/// value goes to a value output.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00A5<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_00A5()
	{
		// The port is created at construction, before any Execute can await and write to it.
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>((global::ProtoFlux.Core.Node)this);
	}

	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// Execution suspends here until the delegate's task completes, so Result is untouched
		// while it is pending.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Written after the await with the context captured at the start; a faulted or cancelled
		// task throws at the await and skips this write.
		Result.Write(result, context);
	}
}
/// <summary>
/// Async function proxy for a TResult with no unmanaged constraint, writing through an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00A5<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_00A5()
	{
		// Same ownership rule as the other outputs: the node is the port's owner.
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>((global::ProtoFlux.Core.Node)this);
	}

	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Reached only after the awaited task yields a result.
		Result.Write(result, context);
	}
}
/// <summary>
/// Same method proxy shape with a different slot layout: Arg0, Arg3, Arg4 and Arg6 are value
/// inputs, and Arg1, Arg2, Arg5 and Arg7 are object inputs. Compared with the 00A5 classes, only
/// slots 0 and 1 swap kinds.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_00A6<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// Slot 0 is unmanaged in this layout, so it uses a ValueInput where 00A5 uses an ObjectInput.
	/// </summary>
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	/// <summary>
	/// Slot 1 has no constraint here, so it uses an ObjectInput where 00A5 uses a ValueInput.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// Same order as the other classes: all eight inputs, then one call; a throw while evaluating
	/// stops before the delegate runs.
	/// </summary>
	protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Function proxy for the 00A6 layout with an unmanaged TResult, written through a value output.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_00A6<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// Set only in the constructor, like every other Result field.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_00A6()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>((global::ProtoFlux.Core.Node)this);
	}

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// The returned value is held locally and written only if the call completes without
		// throwing.
		TResult value9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(value9, context);
	}
}
/// <summary>
/// Function proxy for the 00A6 layout whose TResult has no unmanaged constraint, so the result goes
/// to an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00A6<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// An ObjectOutput is used because TResult may be a reference type here.
	/// </summary>
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_00A6()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>((global::ProtoFlux.Core.Node)this);
	}

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// The call runs synchronously, so the result is written in the same Execute call that read
		// the inputs.
		TResult value9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(value9, context);
	}
}
