/*
 * Three graph nodes that let an asynchronous delegate with eight parameters be called from a
 * ProtoFlux graph. The base class hands the delegate and the engine context to Execute, which
 * reads every input port, awaits the delegate and, in the two function variants, writes the
 * awaited value to the Result port. Parameters 2 and 6 are constrained to unmanaged types and are
 * read through ValueInput ports, while the other six use ObjectInput ports. The two function
 * variants differ only in how the result is exposed: an unmanaged TResult goes to a ValueOutput,
 * any other TResult to an ObjectOutput.
 */
using ProtoFlux.Core;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Node for a delegate that returns a plain Task. It has no output port, so running it has no
/// effect beyond what the delegate itself does, and it completes when the returned task completes.
/// </summary>
[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_00BB<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T2 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	/// <summary>
	/// ValueInput is paired with the class's unmanaged constraint on T2, as with T6 below, while
	/// the unconstrained parameters use ObjectInput.
	/// </summary>
	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		// All inputs are evaluated one at a time from Arg0 to Arg7 before the delegate runs. The
		// last argument to Evaluate is the fallback value: default(T0) is null for a reference
		// type and zero for a numeric one.
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T7));
		// Because of the await, Execute's task completes only when the delegate's task does, and
		// an exception from that task propagates out of Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Function variant for results of an unmanaged type, which are exposed through a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_00BB<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T2 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Readonly and assigned once in the constructor, so the port object stays the same for the
	/// node's whole lifetime.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T7));
		// The write below runs only after this await returns. If the delegate's task faults or is
		// cancelled, the exception leaves Execute and Result is not written for this call.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}

	public AsyncValueFunctionProxy_00BB()
	{
		// The node passes itself to the port constructor, so the output holds a reference to this
		// node instance.
		Result = new ValueOutput<TResult>((Node)this);
	}
}
/// <summary>
/// Same as the value variant, except that TResult has no unmanaged constraint, so reference-type
/// results go through an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_00BB<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T2 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
		T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
		T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
		T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
		T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
		T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
		T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
		T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T7));
		// A null result is possible here for reference types and is passed to Write unchanged.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
	}

	public AsyncObjectFunctionProxy_00BB()
	{
		Result = new ObjectOutput<TResult>((Node)this);
	}
}
