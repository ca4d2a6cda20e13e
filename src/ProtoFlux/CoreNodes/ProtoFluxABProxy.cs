/*
 * Wraps a delegate of eight parameters as a ProtoFlux node, in six variants: synchronous or
 * awaited, returning nothing, an object result or an unmanaged value result. Each node has one
 * input field per delegate parameter, in the same position. Parameters constrained to unmanaged
 * (T2 and T4 to T7) use ValueInput, and T0, T1 and T3 use ObjectInput. Execute receives the
 * delegate and the engine context, reads Arg0 to Arg7 in order, calls the delegate once, and in
 * the function variants writes its return into the Result output built in the constructor. The
 * async variants read every input before the first await and write Result only after the returned
 * task completes.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Each field's input kind follows its type parameter's constraint, so changing a constraint on a
/// type parameter means changing the kind of the matching field as well.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_000B<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// Field ArgN feeds delegate parameter N, so reordering these fields or their types changes
	/// which value reaches which parameter.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// The engine context is cast to ExecutionContext for every Evaluate call and every Result
	/// write, because the inputs and outputs take that type.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// Inputs are evaluated in declaration order with default(T) as the second argument; if one
		// evaluation throws, the later inputs are not read and the delegate is not called.
		T0 arg0 = Arg0.Evaluate((ExecutionContext)context, default(T0));
		T1 arg1 = Arg1.Evaluate((ExecutionContext)context, default(T1));
		T2 arg2 = Arg2.Evaluate((ExecutionContext)context, default(T2));
		T3 arg3 = Arg3.Evaluate((ExecutionContext)context, default(T3));
		T4 arg4 = Arg4.Evaluate((ExecutionContext)context, default(T4));
		T5 arg5 = Arg5.Evaluate((ExecutionContext)context, default(T5));
		T6 arg6 = Arg6.Evaluate((ExecutionContext)context, default(T6));
		T7 arg7 = Arg7.Evaluate((ExecutionContext)context, default(T7));
		// The delegate runs only once all eight arguments have been read, and any exception it
		// throws leaves Execute at this call.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// This node has the same inputs as the synchronous method proxy, but its delegate returns a Task,
/// which Execute awaits.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_000B<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// All arguments are read before the await, so their values come from the context as it is
		// when Execute starts, not after the delegate resumes.
		T0 arg0 = Arg0.Evaluate((ExecutionContext)context, default(T0));
		T1 arg1 = Arg1.Evaluate((ExecutionContext)context, default(T1));
		T2 arg2 = Arg2.Evaluate((ExecutionContext)context, default(T2));
		T3 arg3 = Arg3.Evaluate((ExecutionContext)context, default(T3));
		T4 arg4 = Arg4.Evaluate((ExecutionContext)context, default(T4));
		T5 arg5 = Arg5.Evaluate((ExecutionContext)context, default(T5));
		T6 arg6 = Arg6.Evaluate((ExecutionContext)context, default(T6));
		T7 arg7 = Arg7.Evaluate((ExecutionContext)context, default(T7));
		// The task returned by Execute completes when the delegate's task completes, so a fault in
		// the delegate surfaces through it.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// TResult has no constraint here, so the result goes out through an ObjectOutput. The value-result
/// variant below has the same node name and differs only in requiring TResult to be unmanaged.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_000B<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// This field is readonly and is assigned once, in the constructor, from an output constructed
	/// with this node as its argument.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_000B()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate((ExecutionContext)context, default(T0));
		T1 arg1 = Arg1.Evaluate((ExecutionContext)context, default(T1));
		T2 arg2 = Arg2.Evaluate((ExecutionContext)context, default(T2));
		T3 arg3 = Arg3.Evaluate((ExecutionContext)context, default(T3));
		T4 arg4 = Arg4.Evaluate((ExecutionContext)context, default(T4));
		T5 arg5 = Arg5.Evaluate((ExecutionContext)context, default(T5));
		T6 arg6 = Arg6.Evaluate((ExecutionContext)context, default(T6));
		T7 arg7 = Arg7.Evaluate((ExecutionContext)context, default(T7));
		// The return value is written to Result in the same context the inputs were read from. If
		// the delegate throws, Result is not written on this run.
		TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(result, (ExecutionContext)context);
	}
}
/// <summary>
/// Only the unmanaged constraint on TResult sets this node apart from the object-result proxy, and
/// that constraint is what lets Result be a ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_000B<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_000B()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate((ExecutionContext)context, default(T0));
		T1 arg1 = Arg1.Evaluate((ExecutionContext)context, default(T1));
		T2 arg2 = Arg2.Evaluate((ExecutionContext)context, default(T2));
		T3 arg3 = Arg3.Evaluate((ExecutionContext)context, default(T3));
		T4 arg4 = Arg4.Evaluate((ExecutionContext)context, default(T4));
		T5 arg5 = Arg5.Evaluate((ExecutionContext)context, default(T5));
		T6 arg6 = Arg6.Evaluate((ExecutionContext)context, default(T6));
		T7 arg7 = Arg7.Evaluate((ExecutionContext)context, default(T7));
		TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(result, (ExecutionContext)context);
	}
}
/// <summary>
/// This node combines the async call with an object result, so Execute awaits a Task&lt;TResult&gt;
/// and then writes the result to the ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_000B<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_000B()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate((ExecutionContext)context, default(T0));
		T1 arg1 = Arg1.Evaluate((ExecutionContext)context, default(T1));
		T2 arg2 = Arg2.Evaluate((ExecutionContext)context, default(T2));
		T3 arg3 = Arg3.Evaluate((ExecutionContext)context, default(T3));
		T4 arg4 = Arg4.Evaluate((ExecutionContext)context, default(T4));
		T5 arg5 = Arg5.Evaluate((ExecutionContext)context, default(T5));
		T6 arg6 = Arg6.Evaluate((ExecutionContext)context, default(T6));
		T7 arg7 = Arg7.Evaluate((ExecutionContext)context, default(T7));
		// The write happens only after the awaited task completes. A faulted or cancelled task
		// throws here, and Result is not written.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(result, (ExecutionContext)context);
	}
}
/// <summary>
/// This is the async value-result variant, where TResult must be unmanaged for the ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_000B<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_000B()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate((ExecutionContext)context, default(T0));
		T1 arg1 = Arg1.Evaluate((ExecutionContext)context, default(T1));
		T2 arg2 = Arg2.Evaluate((ExecutionContext)context, default(T2));
		T3 arg3 = Arg3.Evaluate((ExecutionContext)context, default(T3));
		T4 arg4 = Arg4.Evaluate((ExecutionContext)context, default(T4));
		T5 arg5 = Arg5.Evaluate((ExecutionContext)context, default(T5));
		T6 arg6 = Arg6.Evaluate((ExecutionContext)context, default(T6));
		T7 arg7 = Arg7.Evaluate((ExecutionContext)context, default(T7));
		// The awaited value goes to Result after the delegate resumes, using the context that
		// Execute received.
		TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(result, (ExecutionContext)context);
	}
}
