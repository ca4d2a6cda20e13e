/*
 * Turns a seven-argument delegate into a graph node. Each class declares one input per delegate
 * parameter. Its Execute override evaluates those inputs against the context in order, Arg0 to
 * Arg6, and then invokes the delegate it is handed. Function variants then write the return value
 * to Result. Parameters constrained to unmanaged are read through ValueInput and the rest through
 * ObjectInput: the plain classes put value inputs at positions 1 and 6, and the Alt classes at 0
 * and 6. Async variants await the returned Task before writing, and each Result output is created
 * in the constructor with the node itself as owner.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous function whose result goes through ObjectOutput, so TResult has no unmanaged
/// constraint. It shares the "Function Proxy" display name with the synchronous Alt function
/// classes, so those classes differ only by type parameters and input layout.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// Readonly and assigned once in the constructor, so the output object stays the same for the
	/// node's lifetime.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	public ObjectInput<T0> Arg0;

	/// <summary>
	/// ValueInput works here only because T1 is constrained to unmanaged; dropping that constraint
	/// would require switching this field to ObjectInput.
	/// </summary>
	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		// Every input is evaluated before the delegate runs, so an exception from any evaluation
		// prevents the call and leaves Result unwritten.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// Reached only if the delegate returns normally; if it throws, this write is skipped.
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxy()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Asynchronous method variant: the delegate returns a Task with no value, so this node has no
/// Result output.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T1 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		// All seven inputs are read synchronously before the first await, so the arguments reflect
		// the context when Execute starts, not after the task resumes.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Execute's own task completes only when the delegate's task does, and a faulted task
		// rethrows its exception here.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// TResult must be unmanaged because the result is written through ValueOutput.
/// AsyncObjectFunctionProxy is the same node for any TResult, and both carry the same display name.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public readonly ValueOutput<TResult> Result;

	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// The write follows the await, so Result receives the value only once the task completes;
		// a faulted task skips the write.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxy()
	{
		// The node itself is passed as the output's owner; this must happen in the constructor
		// because the field is readonly.
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Same as AsyncValueFunctionProxy, except the result goes through ObjectOutput, so TResult may be
/// a reference type.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T6 : unmanaged
{
	public readonly ObjectOutput<TResult> Result;

	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxy()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Alt layout: value inputs sit at positions 0 and 6, matching the unmanaged constraints on T0 and
/// T6. The delegate is an Action, so nothing is written back.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxyAlt<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// ValueInput at position 0 because T0 is the unmanaged parameter here. For example, a delegate
	/// whose first parameter is int and second is string fits this layout, but not the plain
	/// classes, which require position 1 to be unmanaged.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		// Argument order matches the delegate's parameter order exactly.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// The delegate returns void, so the node produces no output value.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Alt-layout function with an unmanaged TResult written through ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxyAlt<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public readonly ValueOutput<TResult> Result;

	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		// Example: for Func<int, string, object, object, object, object, float, bool>, the int and
		// float come from value inputs, the four middle arguments come from object inputs, and the
		// bool returned goes to Result.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(value, context);
	}

	public SyncValueFunctionProxyAlt()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Alt-layout function whose result may be any type, written through ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxyAlt<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T6 : unmanaged
{
	public readonly ObjectOutput<TResult> Result;

	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(value, context);
	}

	public SyncObjectFunctionProxyAlt()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// Alt-layout async method; completion of the awaited Task ends execution, and no value is
/// produced.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxyAlt<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// Execute completes only after the delegate's task completes; a faulted task rethrows
		// here.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}
/// <summary>
/// Alt-layout async function with an unmanaged result, so ValueOutput can hold it.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxyAlt<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public readonly ValueOutput<TResult> Result;

	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		// Inputs are all read before the await, so later changes in the context do not affect the
		// arguments already passed.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// The value is written only after the await returns; a faulted task skips the write.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(value, context);
	}

	public AsyncValueFunctionProxyAlt()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Alt-layout async function whose result may be a reference type, written through ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxyAlt<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T6 : unmanaged
{
	public readonly ObjectOutput<TResult> Result;

	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// Runs only after a successful await; if the task faults or is cancelled, the exception
		// propagates and Result is left unchanged.
		Result.Write(value, context);
	}

	public AsyncObjectFunctionProxyAlt()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
