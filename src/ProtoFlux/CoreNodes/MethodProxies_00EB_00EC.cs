/*
 * Exposes eight-argument delegates as ProtoFlux nodes. Each class holds one input per delegate
 * parameter, evaluates those inputs against the FenrefenEngineContext and calls the delegate it is
 * handed; function variants also write the return value to Result. The _00EB classes read
 * parameters 2 and 4 through ValueInput, the _00EC classes read parameters 0, 1 and 4 that way,
 * and each class's unmanaged constraints follow that layout. Value and object function variants
 * differ only in the output: a ValueOutput with an unmanaged TResult, or an ObjectOutput with an
 * unconstrained TResult.
 */
namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Node for an asynchronous method with no result. The delegate returns a plain Task, so the class
/// declares no output field, and its work ends when that awaited Task completes.
/// </summary>
[global::ProtoFlux.Core.NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00EB<T0, T1, T2, T3, T4, T5, T6, T7> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>> where T2 : unmanaged where T4 : unmanaged
{
	/// <summary>
	/// Arg0, Arg1, Arg3 and Arg5 to Arg7 are ObjectInput fields, each paired with a type parameter
	/// that carries no unmanaged constraint. Each field's index matches the delegate parameter it
	/// feeds.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	/// <summary>
	/// Arg2 and Arg4 are the two ValueInput fields, paired with T2 and T4, which are the only type
	/// parameters this class constrains to unmanaged.
	/// </summary>
	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// Runs one call: reads Arg0 to Arg7 in order, passes them to method by position and awaits the
	/// returned Task. An exception from the delegate, or a faulted task, surfaces through the Task
	/// this method returns.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		// Each Evaluate call is given default(T) as its default value. If that value comes back, a
		// reference-type argument reaches the delegate as null and a value-type argument as a
		// zero-initialised value, so the delegate has to accept both.
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// All eight arguments are held in locals before this await. Changes to the input sources
		// while the task runs do not reach this call.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Node for an asynchronous function whose TResult is constrained to unmanaged and exposed through
/// a ValueOutput. It shares its NodeName with the object variant below, which differs only in the
/// kind of output and the missing TResult constraint.
/// </summary>
[global::ProtoFlux.Core.NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00EB<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T2 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// Readonly and created once in the constructor, with this node passed to it, so every
	/// execution of this instance writes to the same output object.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_00EB()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}

	/// <summary>
	/// Evaluates the inputs, awaits the delegate, and writes to Result only after the task
	/// completes. If the task faults or is cancelled, the await throws and this method does not
	/// write Result.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// The context parameter is still used for the write after the await resumes, so it has to
		// remain usable for the whole asynchronous call.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Write takes the output, the value and the context in that order. For example, a delegate
		// whose task completes with 42 leads to 42 being written to Result for this context.
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, result, context);
	}
}
/// <summary>
/// Object-result counterpart of the class above. TResult carries no constraint, so reference types
/// and non-unmanaged structs are accepted, and the result goes to an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00EB<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T2 : unmanaged where T4 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// Assigned once in the constructor and, being readonly, never replaced, just as in the value
	/// variant.
	/// </summary>
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_00EB()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}

	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// The awaited value is passed to Write unchanged. Nothing here checks for null, so a null
		// result of a reference-type TResult is written as is.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, result, context);
	}
}
/// <summary>
/// Node for a synchronous void method using the _00EC layout: T0, T1 and T4 are unmanaged and read
/// through ValueInput, and the other five are read through ObjectInput. It derives from
/// DataModelMethodProxy, so Execute returns void and the call finishes before Execute returns.
/// </summary>
[global::ProtoFlux.Core.NodeName("Method Proxy")]
public class SyncMethodProxy_00EC<T0, T1, T2, T3, T4, T5, T6, T7> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged
{
	/// <summary>
	/// Arg0, Arg1 and Arg4 are the value inputs here. In the _00EB classes the value inputs sit at
	/// indices 2 and 4, so the two layouts are not interchangeable when wiring arguments.
	/// </summary>
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// Evaluates all eight inputs and then invokes the Action. Nothing is written back, so the
	/// call's only effects are those of the delegate itself.
	/// </summary>
	protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		// Inputs are evaluated strictly from Arg0 to Arg7, and all of them finish before method is
		// invoked. Any side effects of evaluating an input therefore happen in that order and
		// ahead of the call.
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// An exception thrown by the delegate propagates out of Execute, since nothing here
		// catches it.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Synchronous function node with an unmanaged TResult published through a ValueOutput. Apart from
/// not awaiting, it follows the same read, call and write sequence as the async value variants.
/// </summary>
[global::ProtoFlux.Core.NodeName("Function Proxy")]
public class SyncValueFunctionProxy_00EC<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// Created by the constructor below and shared by every Execute on this instance. Each run
	/// writes to it again through that run's context.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_00EC()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// The delegate runs to completion on the calling thread before Write. Result receives a
		// value only when method returns normally; an exception skips the write.
		TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, result, context);
	}
}
/// <summary>
/// Synchronous function node whose unconstrained TResult is exposed through an ObjectOutput. Its
/// inputs match the other _00EC classes.
/// </summary>
[global::ProtoFlux.Core.NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00EC<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// An ObjectOutput, because TResult has no unmanaged constraint in this class. The constructor
	/// assignment passes this node to it.
	/// </summary>
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_00EC()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// Called directly, with no await, so Execute returns only after the delegate does.
		TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Writes whatever method returned, including null for reference types, to Result through
		// the same context the inputs were read from.
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, result, context);
	}
}
/// <summary>
/// Asynchronous void method node with the _00EC input layout. It reads inputs like
/// SyncMethodProxy_00EC, but it awaits the Task returned by the delegate instead of calling an
/// Action.
/// </summary>
[global::ProtoFlux.Core.NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00EC<T0, T1, T2, T3, T4, T5, T6, T7> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged
{
	/// <summary>
	/// As in the other _00EC classes, Arg0, Arg1 and Arg4 are ValueInput fields for the unmanaged
	/// T0, T1 and T4, and the rest are ObjectInput fields.
	/// </summary>
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// Reads all inputs synchronously, then awaits the delegate's Task. This method's Task
	/// completes only after that Task has completed.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// A faulted or cancelled task rethrows here, so the failure surfaces from Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Asynchronous function node with the _00EC input layout and an unmanaged TResult exposed through
/// a ValueOutput. It pairs with the object variant that follows.
/// </summary>
[global::ProtoFlux.Core.NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00EC<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// Readonly output created in the constructor. It is written only after the awaited task
	/// completes successfully.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_00EC()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}

	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// Suspends until the delegate's task completes. All argument locals were filled before
		// this point, so the call sees the input values read at the start of Execute.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Reached only when the await did not throw. A completed result of 7, for instance, is
		// written as 7 to Result for this context.
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, result, context);
	}
}
/// <summary>
/// Asynchronous function node with the _00EC input layout and an unconstrained TResult published
/// through an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00EC<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// ObjectOutput counterpart of Result in the value variant, created once per node instance in
	/// the constructor.
	/// </summary>
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_00EC()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}

	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context, default(T7));
		// The awaited result is kept in a local and written on the next line. A fault in the task
		// throws at this await, so the write below is skipped.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, result, context);
	}
}
