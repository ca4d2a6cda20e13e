/*
 * Provides seven-parameter proxy nodes: the method, value-function and object-function forms in
 * synchronous style, plus the asynchronous method form. All of them share one argument layout, in
 * which T0, T1, T3 and T5 are unmanaged and read through ValueInput, while T2, T4 and T6 are read
 * through ObjectInput. Each Execute reads the inputs in order against the context and calls the
 * given delegate. The function forms then write the delegate's return value to Result.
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

/// <summary>
/// Invokes an Action and has no output. The `new` modifiers hide any same-named input members of
/// the base class.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0054<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	/// <summary>
	/// Arg0 and Arg1 use ValueInput because T0 and T1 are constrained to unmanaged, for example int
	/// or float.
	/// </summary>
	new public ValueInput<T0> Arg0;

	new public ValueInput<T1> Arg1;

	/// <summary>
	/// T2, T4 and T6 carry no unmanaged constraint and are read through ObjectInput.
	/// </summary>
	new public ObjectInput<T2> Arg2;

	new public ValueInput<T3> Arg3;

	new public ObjectInput<T4> Arg4;

	new public ValueInput<T5> Arg5;

	new public ObjectInput<T6> Arg6;

	/// <summary>
	/// Each input is read in declaration order with default(T) as its second argument, so an int
	/// position gets 0 and a reference position gets null there, and then the Action is called
	/// once.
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
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Function form whose TResult is constrained to unmanaged so that the return value fits the
/// ValueOutput below.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0054<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	new public ValueInput<T0> Arg0;

	new public ValueInput<T1> Arg1;

	new public ObjectInput<T2> Arg2;

	new public ValueInput<T3> Arg3;

	new public ObjectInput<T4> Arg4;

	new public ValueInput<T5> Arg5;

	new public ObjectInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// Result is built here with this node as its owner, so it exists before the first Execute.
	/// </summary>
	public SyncValueFunctionProxy_0054()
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
		// Written only after the delegate returns, so an exception from the delegate leaves Result
		// unwritten.
		Result.Write(val, (ExecutionContext)context);
	}
}
/// <summary>
/// Same as the value function proxy, except that TResult is unconstrained and goes out through
/// ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0054<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	new public ValueInput<T0> Arg0;

	new public ValueInput<T1> Arg1;

	new public ObjectInput<T2> Arg2;

	new public ValueInput<T3> Arg3;

	new public ObjectInput<T4> Arg4;

	new public ValueInput<T5> Arg5;

	new public ObjectInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_0054()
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
/// Async method form: the delegate returns a Task, and the base type is DataModelAsyncMethodProxy.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0054<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged
{
	new public ValueInput<T0> Arg0;

	new public ValueInput<T1> Arg1;

	new public ObjectInput<T2> Arg2;

	new public ValueInput<T3> Arg3;

	new public ObjectInput<T4> Arg4;

	new public ValueInput<T5> Arg5;

	new public ObjectInput<T6> Arg6;

	/// <summary>
	/// Arguments are all evaluated synchronously before the delegate starts, so later changes to
	/// the inputs do not reach this call.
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
		// Awaiting ties this Execute's task to the delegate's task, so completion and any
		// exception pass through, and there is no output to write.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
