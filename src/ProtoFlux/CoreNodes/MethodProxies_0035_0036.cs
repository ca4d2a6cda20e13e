/*
 * Turns a delegate with seven parameters into a graph node. Each class holds one input per
 * parameter and reads them from the execution context in order, Arg0 to Arg6. It then calls the
 * delegate it is handed, and the function variants write the return value to Result. Parameters
 * whose type is constrained to unmanaged use ValueInput and the rest use ObjectInput. In the _0035
 * classes those value inputs sit at positions 1, 3 and 6, and in the _0036 classes at 0, 3 and 6.
 * The sync classes derive from DataModelMethodProxy and call the delegate directly, while the
 * async ones derive from DataModelAsyncMethodProxy and await the returned task before writing
 * anything.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Wraps an Action, so the node has no data output and only the side effects of the call matter.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0035<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T1 : unmanaged where T3 : unmanaged where T6 : unmanaged {
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// T1, T3 and T6 are constrained to unmanaged in this class, which is why those three fields
	/// are ValueInput and the others ObjectInput.
	/// </summary>
	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	/// <summary>
	/// Evaluates the arguments one after another in parameter order, all against the same context
	/// and all before the call. If any Evaluate throws, the later inputs are not read and method is
	/// never invoked.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// The delegate runs once per Execute, with the evaluated values passed in the same order
		// they were read.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Has the same input layout as SyncMethodProxy_0035, but the delegate returns a TResult
/// constrained to unmanaged, so the value goes out through a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0035<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T3 : unmanaged where T6 : unmanaged where TResult : unmanaged {
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	/// <summary>
	/// Readonly and assigned only in the constructor, so each instance keeps exactly one Result for
	/// its whole life.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_0035() {
		// Passing this binds the output to the node that owns it, and the target-typed new builds
		// a ValueOutput<TResult>.
		Result = new(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult v = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// The write happens only after method returns normally; if the call throws, Result is left
		// untouched for this execution.
		Result.Write(v, context);
	}
}
/// <summary>
/// Differs from the value variant only in that TResult has no constraint, so the result goes
/// through an ObjectOutput and may be a reference type.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0035<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T3 : unmanaged where T6 : unmanaged {
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	/// <summary>
	/// Declared as ObjectOutput because TResult is unconstrained here, unlike the ValueOutput in
	/// the unmanaged-result variant.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_0035() {
		Result = new(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult v = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(v, context);
	}
}
/// <summary>
/// Async counterpart of SyncMethodProxy_0035: the delegate returns a Task, and the async override
/// completes only when that task does.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0035<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T1 : unmanaged where T3 : unmanaged where T6 : unmanaged {
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context) {
		// All seven inputs are read synchronously before the first await, so they reflect the
		// context as it was when Execute started.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Awaiting rethrows a faulted or cancelled task as an exception out of Execute, rather
		// than letting it be dropped.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// The delegate yields Task&lt;TResult&gt; with an unmanaged TResult, and the awaited value is
/// written to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0035<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T6 : unmanaged where TResult : unmanaged {
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_0035() {
		Result = new(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult v = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// The write runs after the await resumes and uses the same context object that was passed
		// in. If the task faults, this line is never reached and Result is not written.
		Result.Write(v, context);
	}
}
/// <summary>
/// Object-result async variant where TResult is unconstrained, so the awaited value goes to an
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0035<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T6 : unmanaged {
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_0035() {
		Result = new(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult v = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// As in the value variant, Result is written only once the awaited task has completed
		// successfully.
		Result.Write(v, context);
	}
}
/// <summary>
/// Same behaviour as SyncMethodProxy_0035, but the unmanaged parameters are T0, T3 and T6, so Arg0
/// is a ValueInput and Arg1 an ObjectInput.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0036<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T3 : unmanaged where T6 : unmanaged {
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	/// <summary>
	/// Evaluates the inputs in fixed order before the single call, so a throw from any input
	/// prevents the call entirely.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Value-result function with the _0036 input layout; TResult must be unmanaged.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0036<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T3 : unmanaged where T6 : unmanaged where TResult : unmanaged {
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_0036() {
		Result = new(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult v = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// Reached only when the delegate returns without throwing.
		Result.Write(v, context);
	}
}
/// <summary>
/// Object-result function with the _0036 input layout; TResult is unconstrained.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0036<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T3 : unmanaged where T6 : unmanaged {
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_0036() {
		Result = new(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult v = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(v, context);
	}
}
/// <summary>
/// Async method with the _0036 input layout. The task returned by the delegate is awaited, and no
/// output is written.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0036<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T3 : unmanaged where T6 : unmanaged {
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context) {
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Execute does not complete until this task finishes, and any exception from the task
		// surfaces here.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
