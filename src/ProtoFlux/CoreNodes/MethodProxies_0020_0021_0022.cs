/*
 * Wraps a six-argument delegate as a ProtoFlux node: Execute reads every input from the execution
 * context in order Arg0 to Arg5, calls the delegate once with those values, and in the function
 * variants writes its return value to the Result output. Each type parameter limited to unmanaged
 * is read through a ValueInput and each unconstrained one through an ObjectInput. Classes sharing
 * a numeric suffix share the same argument layout. Async variants await the returned Task before
 * writing, while sync variants call straight through. Every function variant creates its Result
 * output once, in the constructor, bound to its own node.
 */
namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Async action node where T0 to T4 arrive as value inputs and T5 as an object input; the delegate
/// returns a plain Task, so there is no output to fill.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_0020<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	/// <summary>
	/// T5 has no unmanaged constraint in this class, which is why this one argument uses
	/// ObjectInput instead of ValueInput.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	/// <summary>
	/// All six inputs are evaluated before the first await, so they reflect the context as it stood
	/// when the node started. The await then suspends until the delegate's Task completes, and any
	/// exception that Task carries surfaces from this method.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
	{
		// Inputs are read strictly in argument order; if evaluating one input triggers upstream
		// work, that work runs before the next input is read.
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context);
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context);
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context);
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context);
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context);
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context);
		// Completion of this await ends the node's work; nothing is written to the context
		// afterwards.
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>
/// Same argument layout as the async method proxy above, but the delegate yields
/// Task&lt;TResult&gt; and TResult is constrained to unmanaged so the result can go to a
/// ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0020<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	/// <summary>
	/// Readonly and created in the constructor with this node as owner, so the output object exists
	/// for the node's whole lifetime and is never swapped out.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	/// <summary>
	/// Evaluates the six inputs, awaits the delegate, then writes the awaited value; the write
	/// happens only after the Task has completed.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context);
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context);
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context);
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context);
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context);
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context);
		TResult ResultValue = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		// If the delegate throws or its Task faults, the await rethrows and this write is skipped,
		// so Result keeps whatever it held before.
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, ResultValue, context);
	}

	/// <summary>
	/// The output is built here rather than in a field initializer because it needs this as its
	/// owning node, and C# field initializers cannot reference this.
	/// </summary>
	public AsyncValueFunctionProxy_0020()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Object-result counterpart of the class above: the argument layout matches, but TResult is
/// unconstrained, so the value is written through an ObjectOutput and may be a reference type or
/// null.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0020<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	/// <summary>
	/// Holds the awaited return value for downstream nodes; bound to this node in the constructor.
	/// </summary>
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context);
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context);
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context);
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context);
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context);
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context);
		// For a reference-type TResult, the awaited value, null included, is what gets passed to
		// Write on the next line.
		TResult ResultValue = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, ResultValue, context);
	}

	public AsyncObjectFunctionProxy_0020()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Synchronous action node with a different layout: T0 and T5 are unconstrained object inputs,
/// while T1 to T4 are unmanaged value inputs.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_0021<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	/// <summary>
	/// First argument is an object input here, unlike the _0020 classes, where it is a value input.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	/// <summary>
	/// Returns void and runs to completion in one call: inputs are read, the delegate is invoked
	/// once, and any exception it throws propagates directly to the caller of Execute.
	/// </summary>
	protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context);
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context);
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context);
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context);
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context);
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context);
		// The delegate's effect is the node's only result; no output is written.
		method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>
/// Synchronous function node in the _0021 layout; TResult is unmanaged, so the return value goes to
/// a ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_0021<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	/// <summary>
	/// Unlike the async variants, there is no await here, so the output write follows the delegate
	/// call directly within the same call to Execute.
	/// </summary>
	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context);
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context);
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context);
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context);
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context);
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context);
		// Example: with a delegate that returns the sum of its int value arguments, inputs 1, 2, 3
		// and 4 in Arg1 to Arg4 give 10 here, which the next line writes to Result.
		TResult ResultValue = method(arg0, arg1, arg2, arg3, arg4, arg5);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, ResultValue, context);
	}

	public SyncValueFunctionProxy_0021()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same layout as the class above but with an unconstrained TResult, so reference-type results are
/// carried through an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncObjectFunctionProxy_0021<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context);
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context);
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context);
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context);
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context);
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context);
		// If the delegate throws, this assignment never completes and the following write is
		// skipped, leaving Result unchanged.
		TResult ResultValue = method(arg0, arg1, arg2, arg3, arg4, arg5);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, ResultValue, context);
	}

	public SyncObjectFunctionProxy_0021()
	{
		// Passing this ties the output to the node that owns it.
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Synchronous action node in the _0022 layout: T1 and T5 are object inputs, and T0, T2, T3 and T4
/// are unmanaged value inputs.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
public class SyncMethodProxy_0022<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	/// <summary>
	/// The second argument is the object input in this layout; at each position the input kind
	/// follows whether that type parameter carries the unmanaged constraint in the class header.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	/// <summary>
	/// Evaluates all six inputs in order, then invokes the delegate once; nothing is written back.
	/// </summary>
	protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context);
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context);
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context);
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context);
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context);
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context);
		method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>
/// Synchronous value function in the _0022 layout; TResult is unmanaged and returned through a
/// ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
public class SyncValueFunctionProxy_0022<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context);
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context);
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context);
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context);
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context);
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context);
		// The call sits between the input reads and the output write, so the delegate receives the
		// evaluated argument values rather than the input objects themselves.
		TResult ResultValue = method(arg0, arg1, arg2, arg3, arg4, arg5);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, ResultValue, context);
	}

	public SyncValueFunctionProxy_0022()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Async action node in the _0021 layout: T0 and T5 are object inputs and T1 to T4 value inputs,
/// and the delegate returns a plain Task.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
public class AsyncMethodProxy_0021<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	/// <summary>
	/// The inputs are captured into locals before the await, so the values read at the start are
	/// the ones passed to the delegate, however long its Task runs.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context);
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context);
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context);
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context);
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context);
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context);
		await method(arg0, arg1, arg2, arg3, arg4, arg5);
	}
}
/// <summary>
/// Async value function in the _0021 layout; TResult is unmanaged and written through a ValueOutput
/// once the Task completes.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0021<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context);
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context);
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context);
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context);
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context);
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context);
		// Example: if the delegate's Task finishes with 5, then 5 is written to Result; if the
		// Task is cancelled or faulted, the await throws and no write occurs.
		TResult ResultValue = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, ResultValue, context);
	}

	public AsyncValueFunctionProxy_0021()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Async object function in the _0021 layout; TResult is unconstrained and written through an
/// ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0021<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ValueInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ValueInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg0, context);
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg1, context);
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg2, context);
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg3, context);
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg4, context);
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate(Arg5, context);
		// The awaited value, which may be null for reference types, is written only once the Task
		// has completed successfully.
		TResult ResultValue = await method(arg0, arg1, arg2, arg3, arg4, arg5);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write(Result, ResultValue, context);
	}

	/// <summary>
	/// Creates the output bound to this node, as every function variant here does, so Result is
	/// non-null from construction onward.
	/// </summary>
	public AsyncObjectFunctionProxy_0021()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}
}
