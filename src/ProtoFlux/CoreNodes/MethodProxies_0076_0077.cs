/*
 * Turns delegates that take seven arguments into graph nodes, in two sets that differ only in
 * which arguments are read as values. In the 0076 classes, T0 and T3 must be unmanaged and are
 * read through ValueInput, while the other arguments use ObjectInput; in the 0077 classes, only T3
 * is read as a value. Every Execute evaluates Arg0 to Arg6 against the given context in index
 * order, calls the delegate once with them and, in function variants, writes the return value to
 * Result. Value and object function variants differ in whether TResult must be unmanaged and
 * therefore uses a ValueOutput or an ObjectOutput. Async variants await the delegate's Task before
 * writing anything.
 */
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Method node for an Action delegate: it has no output, so the call matters only for its effects.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy")]
public class SyncMethodProxy_0076<T0, T1, T2, T3, T4, T5, T6> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T3 : unmanaged
{
	/// <summary>
	/// T0 and T3 are constrained to unmanaged, so Arg0 and Arg3 are value inputs; the other five
	/// are object inputs with unconstrained types.
	/// </summary>
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	/// <summary>
	/// Receives the delegate to call and the context that every input is evaluated against.
	/// </summary>
	protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		// Arguments are read one at a time in index order before the call, so any input that reads
		// state sees it as it was before the delegate runs.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Nothing here catches an exception from the delegate, so it propagates out of Execute.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}

/// <summary>
/// Function node for an unmanaged return type, which lets the result go out through a ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy")]
public class SyncValueFunctionProxy_0076<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
	/// <summary>
	/// Because Result is readonly, it can only be assigned in the constructor, so the same output
	/// object stays attached to this node.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Result is written only after the delegate returns; if the delegate throws, the Write
		// call is never reached.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val, context);
	}

	/// <summary>
	/// Result can only be assigned here, since the field is readonly.
	/// </summary>
	public SyncValueFunctionProxy_0076()
	{
		// This node is passed to the output's constructor, tying Result to this node.
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>((global::ProtoFlux.Core.Node)(object)this);
	}
}

/// <summary>
/// Works like the value variant, except that TResult has no constraint, so results of any type,
/// including reference types, go through an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy")]
public class SyncObjectFunctionProxy_0076<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T3 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// For a reference-type TResult, val may be null; it is written exactly as returned, with
		// no check.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val, context);
	}

	public SyncObjectFunctionProxy_0076()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>((global::ProtoFlux.Core.Node)(object)this);
	}
}

/// <summary>
/// Async node for a delegate that returns a non-generic Task, so it has no output to write.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy")]
public class AsyncMethodProxy_0076<T0, T1, T2, T3, T4, T5, T6> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task>> where T0 : unmanaged where T3 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	/// <summary>
	/// Because the method is async, the Task it returns completes only after the delegate's Task
	/// does.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		// All seven inputs are read before the first await, so they reflect the context when
		// Execute starts, not when the delegate finishes.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// If the delegate's Task faults or is cancelled, await rethrows here and the Task of
		// Execute ends the same way.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}

/// <summary>
/// Async function node whose unmanaged result is written through a ValueOutput once the awaited
/// Task completes.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy")]
public class AsyncValueFunctionProxy_0076<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Awaiting unwraps the Task's result; if the Task faults, the exception is rethrown here
		// and the next line is skipped.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// The write reuses the context object passed in at the start, so the same context is used
		// on both sides of the await.
		Result.Write(val, context);
	}

	/// <summary>
	/// Assigns the readonly Result field, the only place that can do so, with this node as its
	/// owner.
	/// </summary>
	public AsyncValueFunctionProxy_0076()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>((global::ProtoFlux.Core.Node)(object)this);
	}
}

/// <summary>
/// TResult is unconstrained, so the awaited result goes out through an ObjectOutput rather than a
/// ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0076<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T3 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// A null result from a reference-type TResult is written as is.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val, context);
	}

	/// <summary>
	/// Assigns the readonly Result field with this node passed to the ObjectOutput constructor.
	/// </summary>
	public AsyncObjectFunctionProxy_0076()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>((global::ProtoFlux.Core.Node)(object)this);
	}
}

/// <summary>
/// First class of the 0077 set: T0 has no constraint and is read through ObjectInput, leaving T3 as
/// the only value input.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy")]
public class SyncMethodProxy_0077<T0, T1, T2, T3, T4, T5, T6> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6>> where T3 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	/// <summary>
	/// This is the only ValueInput in this class, matching T3's unmanaged constraint.
	/// </summary>
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		// Inputs are evaluated in the same index order as in the 0076 classes, each against the
		// same context.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// The Action's return is void, so nothing is written after the call.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}

/// <summary>
/// Function node of the 0077 set: TResult must be unmanaged so that Result can be a ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy")]
public class SyncValueFunctionProxy_0077<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T3 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// Unlike the 0076 value function, Arg0 here is an ObjectInput because T0 carries no
	/// constraint.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// This runs only if the delegate returned without throwing.
		Result.Write(val, context);
	}

	/// <summary>
	/// Assigns the readonly Result field, giving this node to the ValueOutput.
	/// </summary>
	public SyncValueFunctionProxy_0077()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>((global::ProtoFlux.Core.Node)(object)this);
	}
}

/// <summary>
/// Object function node of the 0077 set: neither T0 nor TResult is constrained, so both use object
/// ports.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy")]
public class SyncObjectFunctionProxy_0077<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T3 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
	/// <summary>
	/// Readonly output, set once in the constructor below.
	/// </summary>
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// The delegate runs synchronously, and its return value goes straight to Result on the
		// next line.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val, context);
	}

	/// <summary>
	/// Assigns the readonly Result field, giving this node to the ObjectOutput.
	/// </summary>
	public SyncObjectFunctionProxy_0077()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>((global::ProtoFlux.Core.Node)(object)this);
	}
}

/// <summary>
/// Async method node of the 0077 set: the delegate returns a non-generic Task, there is no output,
/// and only T3 is read as a value.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy")]
public class AsyncMethodProxy_0077<T0, T1, T2, T3, T4, T5, T6> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task>> where T3 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	/// <summary>
	/// The Task returned by Execute completes only when the delegate's Task has completed.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		// All inputs are read before awaiting, so the delegate receives values taken when Execute
		// starts.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// A faulted or cancelled Task rethrows here, ending the Task of Execute the same way.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
