/*
 * Wraps a delegate of eight parameters as a graph node: each parameter becomes an input port, and
 * Execute reads every input, calls the delegate with the gathered values and, in the function
 * variants, writes its return value to a Result output. Parameters constrained to unmanaged (T0,
 * T2, T5, T7) are wired as ValueInput and the rest as ObjectInput, so the port kind follows the
 * type constraint. The sync classes derive from DataModelMethodProxy and finish when the delegate
 * returns. The async classes derive from DataModelAsyncMethodProxy and await the Task the delegate
 * returns before writing any result. Value and object function variants differ only in whether
 * TResult is unmanaged and so goes to a ValueOutput or an ObjectOutput.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Proxy for a delegate with no return value, so running it has no output port to fill and yields
/// only the delegate's side effects.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_005A<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// ValueInput because T0 is constrained to unmanaged; Arg2, Arg5 and Arg7 follow the same rule,
	/// while the unconstrained Arg1, Arg3, Arg4 and Arg6 use ObjectInput.
	/// </summary>
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ValueInput<T7> Arg7;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// Inputs are evaluated one at a time from Arg0 to Arg7, each with default(T) passed as its
		// default value, so all eight values are gathered before the delegate runs and no input
		// evaluation can observe effects of the call.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// If the delegate throws, the exception leaves Execute, since nothing here catches it.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Same argument layout as the method proxy, but TResult is also constrained to unmanaged so the
/// return value goes to a ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_005A<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ValueInput<T7> Arg7;

	/// <summary>
	/// Readonly, so the output port is bound once in the constructor and stays the same object for
	/// the life of the node.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_005A()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Reached only when the delegate returns normally; if it throws, no write happens.
		Result.Write(result, context);
	}
}
/// <summary>
/// Counterpart for results without the unmanaged constraint: TResult is unconstrained, so the
/// return value goes to an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_005A<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ValueInput<T7> Arg7;

	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_005A()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(result, context);
	}
}
/// <summary>
/// Async proxy for a delegate that returns a plain Task; the Task from Execute completes when the
/// delegate's Task does.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_005A<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// All arguments are read before the first await, so every input is evaluated against the
	/// context as it stands when Execute is entered, not after the delegate's work.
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
		// Awaiting makes a faulted or cancelled Task rethrow here, so the failure surfaces through
		// the Task that Execute returns.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Async value-function proxy: the delegate's Task&lt;TResult&gt; is awaited and its unmanaged
/// result goes to a ValueOutput.
/// </summary>
[global::ProtoFlux.Core.NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_005A<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_005A()
	{
		Result = new ValueOutput<TResult>(this);
	}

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
		TResult res = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Runs only after the awaited Task completes successfully, so a failed call never writes a
		// result.
		Result.Write(res, context);
	}
}
/// <summary>
/// Same as the async value variant except TResult is unconstrained and lands in an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_005A<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_005A()
	{
		Result = new ObjectOutput<TResult>(this);
	}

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
		TResult res = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(res, context);
	}
}
