/*
 * Adapts an eight-argument asynchronous delegate into a node. Each Execute override reads Arg0
 * through Arg7 from the given context in order, awaits the delegate with them, and in the function
 * variants writes the awaited value to Result. Arguments whose type parameters must be unmanaged
 * (T1, T2, T5) come through ValueInput, and the rest through ObjectInput. The two function
 * variants differ only in their output: ValueOutput requires an unmanaged TResult, while
 * ObjectOutput accepts any TResult.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_00D9<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// All eight inputs are evaluated, Arg0 first, before the delegate is invoked, so each
		// argument reflects the context as it is when the call starts.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// Execute's task finishes only when the delegate's task does, and an exception from that
		// task is rethrown here.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_00D9<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Assigned once in the constructor with this node as its owner, so the output exists before
	/// Execute can write to it.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// The write runs only after the await resumes, so Result is not written for this run if
		// the task faults or is cancelled.
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
	}

	public AsyncValueFunctionProxy_00D9()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_00D9<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Object counterpart of the value output above, with no unmanaged constraint on TResult.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// As in the value variant, the awaited result reaches Result only if the task completes
		// successfully.
		Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
	}

	public AsyncObjectFunctionProxy_00D9()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
