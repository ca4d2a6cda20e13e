/*
 * Wraps a delegate of eight arguments as a ProtoFlux node, in six shapes per input layout: an
 * action, a function with a value result, a function with an object result, and async versions of
 * each. Each node evaluates its eight argument inputs in order from Arg0 to Arg7 against the
 * shared FenrefenEngineContext, calls the delegate once with those values, and, for the function
 * shapes, writes its return value to Result in the same context. Whether a slot is a ValueInput or
 * an ObjectInput follows its generic constraint: unmanaged type parameters use value ports,
 * unconstrained ones use object ports. The _0078 group binds T0, T1, T2 and T7 as values and T3 to
 * T6 as objects; the _0079 group differs only in taking T0 as an object.
 */
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Action proxy for the _0078 layout: T0, T1, T2 and T7 must be unmanaged, so they get value ports,
/// while T3 to T6 are unconstrained and get object ports.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_0078<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// These input fields have no initializer and no constructor assigns them, so nothing in this
	/// class creates them.
	/// </summary>
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ValueInput<T2> Arg2;
	/// <summary>
	/// Arg3 to Arg6 stay object inputs because their type parameters carry no unmanaged constraint,
	/// so they may hold reference types.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	/// <summary>
	/// All eight inputs are read before the delegate runs, so the delegate always sees one
	/// consistent set of arguments taken in a single pass; the method returns nothing and has no
	/// output to write.
	/// </summary>
	protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// The second argument is default(T), which is all-zero for an unmanaged value and null for
		// a reference type, so the delegate must accept those values.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// Any exception thrown by the delegate passes straight out of Execute, since nothing here
		// catches it.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Function proxy whose TResult is also constrained to unmanaged, which is why its result goes out
/// through a ValueOutput rather than an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_0078<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ValueInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	/// <summary>
	/// Readonly, so it can only be assigned in the constructor, where it is bound to this node.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// The result is taken only after every input has been evaluated; if the delegate throws,
		// the Write below is skipped and Result keeps whatever it held before.
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, context);
	}
	/// <summary>
	/// Creates the output with this node as its owner; the input fields are left unassigned here.
	/// </summary>
	public SyncValueFunctionProxy_0078()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>((global::ProtoFlux.Core.Node)this);
	}
}
/// <summary>
/// Same inputs as the value-function proxy, but TResult has no constraint, so a reference-type
/// result such as a string or object can be returned through an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_0078<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T7 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ValueInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	/// <summary>
	/// Object counterpart of the value-output Result, likewise fixed at construction.
	/// </summary>
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Writes the returned value as it is, including null for a reference type.
		Result.Write(val9, context);
	}
	public SyncObjectFunctionProxy_0078()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>((global::ProtoFlux.Core.Node)this);
	}
}
/// <summary>
/// Async action proxy: the delegate returns a Task, and Execute returns a Task that completes only
/// after the delegate's task has finished.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_0078<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T7 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ValueInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	/// <summary>
	/// Inputs are evaluated synchronously before the delegate starts, so later changes to the
	/// connected sources do not reach a call already in progress.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// Awaiting rethrows a fault or cancellation from the delegate's task into this Execute's
		// task, so callers see the failure.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Async function with an unmanaged TResult, so the awaited value goes to a ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0078<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ValueInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
	/// <summary>
	/// Result is written only after the awaited task has completed successfully; if the task faults
	/// or is canceled, no write happens.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// The await yields here, so the Write below may run on a later continuation and not in the
		// same step as the input evaluation.
		TResult val9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, context);
	}
	/// <summary>
	/// Same setup as the synchronous value function: the output is bound to this node once, in the
	/// constructor.
	/// </summary>
	public AsyncValueFunctionProxy_0078()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>((global::ProtoFlux.Core.Node)this);
	}
}
/// <summary>
/// Async function with an unconstrained TResult, producing its awaited result through an
/// ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0078<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T7 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ValueInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// A faulted or canceled task throws here, so the Write below runs only when the task
		// succeeds.
		TResult val9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// A null result from the task is written unchanged.
		Result.Write(val9, context);
	}
	public AsyncObjectFunctionProxy_0078()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>((global::ProtoFlux.Core.Node)this);
	}
}
/// <summary>
/// Action proxy for the _0079 layout: unlike _0078, T0 has no unmanaged constraint, so Arg0 becomes
/// an object input; T1, T2 and T7 remain value inputs.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_0079<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged where T2 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// Object port for T0, which is the only input that differs from the _0078 layout.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ValueInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// For a reference-type T0 the fallback default(T0) is null, so the delegate may receive
		// null as its first argument.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Function proxy for the _0079 layout with an unmanaged TResult written through a ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_0079<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T2 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ValueInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// The delegate runs only after all eight inputs, starting with the object input Arg0, have
		// been evaluated.
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, context);
	}
	/// <summary>
	/// Binds the value output to this node; the input fields are left unassigned here.
	/// </summary>
	public SyncValueFunctionProxy_0079()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>((global::ProtoFlux.Core.Node)this);
	}
}
/// <summary>
/// Function proxy for the _0079 layout whose TResult is unconstrained, so its result goes to an
/// ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_0079<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T2 : unmanaged where T7 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ValueInput<T2> Arg2;
	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// If the delegate throws, Result.Write is skipped and the exception leaves Execute.
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, context);
	}
	/// <summary>
	/// The readonly Result must be created here, because it cannot be assigned after construction.
	/// </summary>
	public SyncObjectFunctionProxy_0079()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>((global::ProtoFlux.Core.Node)this);
	}
}
