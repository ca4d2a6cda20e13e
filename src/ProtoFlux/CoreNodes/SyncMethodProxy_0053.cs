/*
 * Wraps a seven-parameter delegate as a ProtoFlux node in six forms: synchronous or asynchronous,
 * and with no result, an unmanaged result or a result of any type. Each class declares one input
 * per parameter, using ValueInput for the parameters constrained to unmanaged (T2, T3, T5) and
 * ObjectInput for the rest. Its Execute override evaluates those inputs against the context, calls
 * the delegate it is handed, and writes any return value to its Result output. All six classes
 * share the same argument layout, so a change to one parameter's input kind has to be repeated in
 * each of them.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;
using ExecutionContext = ProtoFlux.Runtimes.Execution.ExecutionContext;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable CS0109 // Having `new` for clarity is not required

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_0053<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	/// <summary>
	/// T0, T1, T4 and T6 have no unmanaged constraint and are read through ObjectInput, while T2,
	/// T3 and T5 are constrained to unmanaged and read through ValueInput.
	/// </summary>
	new public ObjectInput<T0> Arg0;

	new public ObjectInput<T1> Arg1;

	new public ValueInput<T2> Arg2;

	new public ValueInput<T3> Arg3;

	new public ObjectInput<T4> Arg4;

	new public ValueInput<T5> Arg5;

	new public ObjectInput<T6> Arg6;

	/// <summary>
	/// Inputs are evaluated one at a time from Arg0 to Arg6 before the call, each given default(T)
	/// as its second argument, for example 0 for an int parameter or null for a string parameter.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// The delegate runs synchronously inside Execute, and an exception it throws is not caught
		// here.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Same inputs as the method proxy, but the delegate returns TResult, which is constrained to
/// unmanaged so that it can go out through a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0053<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	new public ObjectInput<T0> Arg0;

	new public ObjectInput<T1> Arg1;

	new public ValueInput<T2> Arg2;

	new public ValueInput<T3> Arg3;

	new public ObjectInput<T4> Arg4;

	new public ValueInput<T5> Arg5;

	new public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// Result is created once per node instance with this node as its owner, so it exists before
	/// any Execute writes to it.
	/// </summary>
	public SyncValueFunctionProxy_0053()
	{
		Result = new ValueOutput<TResult>((Node)this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// The return value is written only after all seven inputs are read and the call returns,
		// so if the delegate throws, Result is not written on that run.
		Result.Write(val, (ExecutionContext)context);
	}
}
/// <summary>
/// Differs from the value variant only in leaving TResult unconstrained and writing it through
/// ObjectOutput, so reference results such as strings, including null, belong here.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0053<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	new public ObjectInput<T0> Arg0;

	new public ObjectInput<T1> Arg1;

	new public ValueInput<T2> Arg2;

	new public ValueInput<T3> Arg3;

	new public ObjectInput<T4> Arg4;

	new public ValueInput<T5> Arg5;

	new public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_0053()
	{
		Result = new ObjectOutput<TResult>((Node)this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val, (ExecutionContext)context);
	}
}
/// <summary>
/// Asynchronous variant that derives from DataModelAsyncMethodProxy and takes a delegate returning
/// Task, with no output.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0053<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	new public ObjectInput<T0> Arg0;

	new public ObjectInput<T1> Arg1;

	new public ValueInput<T2> Arg2;

	new public ValueInput<T3> Arg3;

	new public ObjectInput<T4> Arg4;

	new public ValueInput<T5> Arg5;

	new public ObjectInput<T6> Arg6;

	/// <summary>
	/// All arguments are read before the first await, so the delegate receives the input values as
	/// they were when Execute started.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// Awaiting ties this method's task to the delegate's task, so it completes only when that
		// task does and carries any exception it raises.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Async counterpart of the value function proxy: TResult is unmanaged and is unwrapped from
/// Task&lt;TResult&gt; before it reaches the ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0053<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	new public ObjectInput<T0> Arg0;

	new public ObjectInput<T1> Arg1;

	new public ValueInput<T2> Arg2;

	new public ValueInput<T3> Arg3;

	new public ObjectInput<T4> Arg4;

	new public ValueInput<T5> Arg5;

	new public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_0053()
	{
		Result = new ValueOutput<TResult>((Node)this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// Result is written only after the await resumes, so the output changes once the
		// delegate's task completes, and a faulted task skips the write.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val, (ExecutionContext)context);
	}
}
/// <summary>
/// Async counterpart of the object function proxy, for a TResult of any type written through
/// ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0053<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	new public ObjectInput<T0> Arg0;

	new public ObjectInput<T1> Arg1;

	new public ValueInput<T2> Arg2;

	new public ValueInput<T3> Arg3;

	new public ObjectInput<T4> Arg4;

	new public ValueInput<T5> Arg5;

	new public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_0053()
	{
		Result = new ObjectOutput<TResult>((Node)this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(val, (ExecutionContext)context);
	}
}
