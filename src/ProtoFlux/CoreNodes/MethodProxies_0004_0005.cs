/*
 * Nine ProtoFlux node classes each wrap a delegate of eight parameters so a graph can call it:
 * synchronous Action and Func delegates, and Func delegates returning Task or Task<TResult>. Each
 * Execute override receives the delegate and a FenrefenEngineContext, evaluates Arg0 through Arg7
 * in order against that context, invokes the delegate with those values and, for function
 * variants, writes the return value to Result. Parameters constrained to unmanaged are read
 * through ValueInput and the rest through ObjectInput, while results use ValueOutput when TResult
 * is unmanaged and ObjectOutput otherwise. The three _0004 classes are asynchronous and read only
 * T2 as an object; the six _0005 classes, synchronous and asynchronous, read both T0 and T2 as
 * objects.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Wraps a Task-returning delegate that has no result to expose; Execute completes only after the
/// delegate's task completes.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0004<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged {
	/// <summary>
	/// T0, T1 and T3 through T7 carry the unmanaged constraint here, so they come through
	/// ValueInput; only T2 lacks it.
	/// </summary>
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	/// <summary>
	/// Unconstrained T2 may be a reference type, hence ObjectInput; whatever it evaluates to, null
	/// included, is passed to the delegate without a check.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ValueInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	/// <summary>
	/// Every input is read before the delegate runs, so a throw from any Evaluate call leaves the
	/// delegate uncalled, and the delegate receives the values captured at this point.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context){
		T0 arg0 = this.Arg0.Evaluate(context);
		T1 arg1 = this.Arg1.Evaluate(context);
		T2 arg2 = this.Arg2.Evaluate(context);
		T3 arg3 = this.Arg3.Evaluate(context);
		T4 arg4 = this.Arg4.Evaluate(context);
		T5 arg5 = this.Arg5.Evaluate(context);
		T6 arg6 = this.Arg6.Evaluate(context);
		T7 arg7 = this.Arg7.Evaluate(context);
		// Awaiting means a faulted or cancelled task surfaces through the Task this override
		// returns rather than being dropped.
		await method(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
	}
}
/// <summary>
/// Same flow as the method proxy above, but the delegate's Task&lt;TResult&gt; carries an unmanaged
/// value that is published on Result once the task completes.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0004<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged {
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ValueInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	/// <summary>
	/// Readonly, so it can only be assigned in the constructor below.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
	protected override async global::System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context){
		T0 arg0 = this.Arg0.Evaluate(context);
		T1 arg1 = this.Arg1.Evaluate(context);
		T2 arg2 = this.Arg2.Evaluate(context);
		T3 arg3 = this.Arg3.Evaluate(context);
		T4 arg4 = this.Arg4.Evaluate(context);
		T5 arg5 = this.Arg5.Evaluate(context);
		T6 arg6 = this.Arg6.Evaluate(context);
		T7 arg7 = this.Arg7.Evaluate(context);
		// If the delegate throws or its task faults, the exception leaves Execute here and Result
		// is not written during this run.
		TResult result = await method(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
		// Runs only after the awaited value is available, so the output never receives anything
		// before the task finishes.
		Result.Write(result, context);
	}
	/// <summary>
	/// The output is created here rather than in a field initializer because it is given this,
	/// which a field initializer may not reference.
	/// </summary>
	public AsyncValueFunctionProxy_0004()
	{
		Result = new(this);
	}
}
/// <summary>
/// Object-typed twin of the value function proxy: TResult has no unmanaged constraint, so the
/// result may be a reference type or null and goes out through ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0004<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged {
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ValueInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	/// <summary>
	/// Built in the constructor with this as its owner, like the value variant's output.
	/// </summary>
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
	protected override async global::System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context){
		T0 arg0 = this.Arg0.Evaluate(context);
		T1 arg1 = this.Arg1.Evaluate(context);
		T2 arg2 = this.Arg2.Evaluate(context);
		T3 arg3 = this.Arg3.Evaluate(context);
		T4 arg4 = this.Arg4.Evaluate(context);
		T5 arg5 = this.Arg5.Evaluate(context);
		T6 arg6 = this.Arg6.Evaluate(context);
		T7 arg7 = this.Arg7.Evaluate(context);
		TResult result = await method(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
		Result.Write(result, context);
	}
	public AsyncObjectFunctionProxy_0004()
	{
		Result = new(this);
	}
}
/// <summary>
/// Synchronous counterpart: calls an Action directly and returns when it returns, with nothing
/// written out.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0005<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged {
	/// <summary>
	/// Here T0 also lacks the unmanaged constraint, so both Arg0 and Arg2 are object inputs, while
	/// T1 and T3 through T7 stay value inputs.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ValueInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	/// <summary>
	/// Inputs are evaluated in declaration order, so any side effects of evaluation happen in that
	/// order and all before the call.
	/// </summary>
	protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context){
		T0 arg0 = this.Arg0.Evaluate(context);
		T1 arg1 = this.Arg1.Evaluate(context);
		T2 arg2 = this.Arg2.Evaluate(context);
		T3 arg3 = this.Arg3.Evaluate(context);
		T4 arg4 = this.Arg4.Evaluate(context);
		T5 arg5 = this.Arg5.Evaluate(context);
		T6 arg6 = this.Arg6.Evaluate(context);
		T7 arg7 = this.Arg7.Evaluate(context);
		// An exception from the Action propagates straight out of Execute.
		method(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
	}
}
/// <summary>
/// Calls a Func synchronously and publishes its unmanaged TResult on a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0005<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged {
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ValueInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context){
		T0 arg0 = this.Arg0.Evaluate(context);
		T1 arg1 = this.Arg1.Evaluate(context);
		T2 arg2 = this.Arg2.Evaluate(context);
		T3 arg3 = this.Arg3.Evaluate(context);
		T4 arg4 = this.Arg4.Evaluate(context);
		T5 arg5 = this.Arg5.Evaluate(context);
		T6 arg6 = this.Arg6.Evaluate(context);
		T7 arg7 = this.Arg7.Evaluate(context);
		// No await: the delegate runs to completion on the calling thread before Result is
		// written.
		TResult result = method(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
		Result.Write(result, context);
	}
	public SyncValueFunctionProxy_0005()
	{
		// Passing this ties the output to its owning node, which is why the assignment lives in
		// the constructor.
		Result = new(this);
	}
}
/// <summary>
/// Same flow as the value function proxy, but TResult is unconstrained, so the result uses
/// ObjectOutput and may be null.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0005<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged {
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ValueInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
	protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context){
		T0 arg0 = this.Arg0.Evaluate(context);
		T1 arg1 = this.Arg1.Evaluate(context);
		T2 arg2 = this.Arg2.Evaluate(context);
		T3 arg3 = this.Arg3.Evaluate(context);
		T4 arg4 = this.Arg4.Evaluate(context);
		T5 arg5 = this.Arg5.Evaluate(context);
		T6 arg6 = this.Arg6.Evaluate(context);
		T7 arg7 = this.Arg7.Evaluate(context);
		// A null return is written as is; nothing here checks it.
		TResult result = method(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
		Result.Write(result, context);
	}
	public SyncObjectFunctionProxy_0005()
	{
		Result = new(this);
	}
}
/// <summary>
/// Async method proxy with the _0005 input layout, reading Arg0 and Arg2 as objects.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0005<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged {
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ValueInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	/// <summary>
	/// An async method runs synchronously up to its first incomplete await, so all inputs are
	/// evaluated before the delegate starts and before Execute yields.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context){
		T0 arg0 = this.Arg0.Evaluate(context);
		T1 arg1 = this.Arg1.Evaluate(context);
		T2 arg2 = this.Arg2.Evaluate(context);
		T3 arg3 = this.Arg3.Evaluate(context);
		T4 arg4 = this.Arg4.Evaluate(context);
		T5 arg5 = this.Arg5.Evaluate(context);
		T6 arg6 = this.Arg6.Evaluate(context);
		T7 arg7 = this.Arg7.Evaluate(context);
		// If the delegate returns null instead of a task, awaiting it throws a
		// NullReferenceException inside Execute.
		await method(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
	}
}
/// <summary>
/// Async function with the _0005 layout whose unmanaged result is sent to a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0005<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged {
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ValueInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
	protected override async global::System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context){
		T0 arg0 = this.Arg0.Evaluate(context);
		T1 arg1 = this.Arg1.Evaluate(context);
		T2 arg2 = this.Arg2.Evaluate(context);
		T3 arg3 = this.Arg3.Evaluate(context);
		T4 arg4 = this.Arg4.Evaluate(context);
		T5 arg5 = this.Arg5.Evaluate(context);
		T6 arg6 = this.Arg6.Evaluate(context);
		T7 arg7 = this.Arg7.Evaluate(context);
		// The local holds the completed value; Result receives it only after the task finishes.
		TResult result = await method(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
		Result.Write(result, context);
	}
	public AsyncValueFunctionProxy_0005()
	{
		Result = new(this);
	}
}
/// <summary>
/// Async, _0005 layout, with an unconstrained result sent through ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0005<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged {
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
	public global::ProtoFlux.Core.ValueInput<T1> Arg1;
	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
	public global::ProtoFlux.Core.ValueInput<T3> Arg3;
	public global::ProtoFlux.Core.ValueInput<T4> Arg4;
	public global::ProtoFlux.Core.ValueInput<T5> Arg5;
	public global::ProtoFlux.Core.ValueInput<T6> Arg6;
	public global::ProtoFlux.Core.ValueInput<T7> Arg7;
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
	protected override async global::System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context){
		T0 arg0 = this.Arg0.Evaluate(context);
		T1 arg1 = this.Arg1.Evaluate(context);
		T2 arg2 = this.Arg2.Evaluate(context);
		T3 arg3 = this.Arg3.Evaluate(context);
		T4 arg4 = this.Arg4.Evaluate(context);
		T5 arg5 = this.Arg5.Evaluate(context);
		T6 arg6 = this.Arg6.Evaluate(context);
		T7 arg7 = this.Arg7.Evaluate(context);
		// A faulted task skips the Write on the next line; a completed one may still yield null,
		// which is then written.
		TResult result = await method(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
		Result.Write(result, context);
	}
	public AsyncObjectFunctionProxy_0005()
	{
		// The readonly output must be built here, with this as its owner.
		Result = new(this);
	}
}
