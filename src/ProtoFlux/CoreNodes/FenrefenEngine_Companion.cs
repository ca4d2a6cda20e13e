/*
 * Nodes in this file forward eight evaluated inputs to a delegate and, for function variants,
 * write the delegate's return value to a Result output. Each class's Execute receives the delegate
 * and the context, reads Arg0 through Arg7 in order, then invokes the delegate. Unmanaged type
 * parameters are read through ValueInput and unconstrained ones through ObjectInput. The 0070
 * classes keep T0 unmanaged, while the 0071 classes read T0 as an object. Within each group, the
 * Value and Object function variants differ only in whether TResult is unmanaged, which picks
 * ValueOutput or ObjectOutput.
 */
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Collections.Concurrent;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Async method node with the 0070 layout: T0–T3 and T7 are unmanaged and read via ValueInput,
	/// while T4–T6 are unconstrained and read via ObjectInput. It produces no output and finishes
	/// when the delegate's task does.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0070<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T7 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public ValueInput<T7> Arg7;
		protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task> method, FenrefenEngineContext context)
		{
			// Every input is evaluated before the delegate is invoked, in Arg0-to-Arg7 order, each
			// with default(T) passed as the fallback to Evaluate. Reordering these lines changes
			// the order in which upstream inputs are evaluated.
			T0 arg0 = this.Arg0.Evaluate(context, default(T0));
			T1 arg1 = this.Arg1.Evaluate(context, default(T1));
			T2 arg2 = this.Arg2.Evaluate(context, default(T2));
			T3 arg3 = this.Arg3.Evaluate(context, default(T3));
			T4 arg4 = this.Arg4.Evaluate(context, default(T4));
			T5 arg5 = this.Arg5.Evaluate(context, default(T5));
			T6 arg6 = this.Arg6.Evaluate(context, default(T6));
			T7 arg7 = this.Arg7.Evaluate(context, default(T7));
			// Awaiting ties this node's task to the delegate's task, so a fault in that task
			// surfaces from Execute rather than being dropped.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	/// <summary>
	/// Shares the "Async Function Proxy" display name with AsyncObjectFunctionProxy_0070. The
	/// TResult : unmanaged constraint is what makes this variant the one that writes through a
	/// ValueOutput.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0070<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T7 : unmanaged
		where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public ValueInput<T7> Arg7;
		public readonly ValueOutput<TResult> Result;
		/// <summary>
		/// Result is readonly and bound to this node here, so each instance owns exactly one output
		/// for the lifetime of the node.
		/// </summary>
		public AsyncValueFunctionProxy_0070()
		{
			Result = new ValueOutput<TResult>(this);
		}
		protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = this.Arg0.Evaluate(context, default(T0));
			T1 arg1 = this.Arg1.Evaluate(context, default(T1));
			T2 arg2 = this.Arg2.Evaluate(context, default(T2));
			T3 arg3 = this.Arg3.Evaluate(context, default(T3));
			T4 arg4 = this.Arg4.Evaluate(context, default(T4));
			T5 arg5 = this.Arg5.Evaluate(context, default(T5));
			T6 arg6 = this.Arg6.Evaluate(context, default(T6));
			T7 arg7 = this.Arg7.Evaluate(context, default(T7));
			// The write runs only after the awaited task completes with a value. If the task
			// faults, execution leaves before Result.Write and the output is not written on that
			// run.
			TResult result = (await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7));
			Result.Write(result, context);
		}
	}
	/// <summary>
	/// Object-output counterpart of AsyncValueFunctionProxy_0070. TResult is unconstrained, so the
	/// result goes through an ObjectOutput, while the eight inputs keep the 0070 layout.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0070<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T7 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public ValueInput<T7> Arg7;
		public readonly ObjectOutput<TResult> Result;
		public AsyncObjectFunctionProxy_0070()
		{
			// Created once per node instance, mirroring the value variant but with ObjectOutput
			// for an unconstrained TResult.
			Result = new ObjectOutput<TResult>(this);
		}
		protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = this.Arg0.Evaluate(context, default(T0));
			T1 arg1 = this.Arg1.Evaluate(context, default(T1));
			T2 arg2 = this.Arg2.Evaluate(context, default(T2));
			T3 arg3 = this.Arg3.Evaluate(context, default(T3));
			T4 arg4 = this.Arg4.Evaluate(context, default(T4));
			T5 arg5 = this.Arg5.Evaluate(context, default(T5));
			T6 arg6 = this.Arg6.Evaluate(context, default(T6));
			T7 arg7 = this.Arg7.Evaluate(context, default(T7));
			// As in the value variant, Result.Write is reached only after the task completes, so a
			// faulted task leaves the output unwritten.
			TResult result = (await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7));
			Result.Write(result, context);
		}
	}
	/// <summary>
	/// Synchronous method node with the 0071 layout: T0 is unconstrained and read via ObjectInput,
	/// T1–T3 and T7 stay unmanaged via ValueInput, and T4–T6 remain object inputs. It wraps an
	/// Action and has no output.
	/// </summary>
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_0071<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5, T6, T7>>
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T7 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public ValueInput<T7> Arg7;
		protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
		{
			// Arg0 is an ObjectInput here, so its fallback default(T0) is null when T0 is a
			// reference type.
			T0 arg0 = this.Arg0.Evaluate(context, default(T0));
			T1 arg1 = this.Arg1.Evaluate(context, default(T1));
			T2 arg2 = this.Arg2.Evaluate(context, default(T2));
			T3 arg3 = this.Arg3.Evaluate(context, default(T3));
			T4 arg4 = this.Arg4.Evaluate(context, default(T4));
			T5 arg5 = this.Arg5.Evaluate(context, default(T5));
			T6 arg6 = this.Arg6.Evaluate(context, default(T6));
			T7 arg7 = this.Arg7.Evaluate(context, default(T7));
			// Invoked directly on the calling path with no await, so any exception thrown by the
			// delegate leaves Execute immediately.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	/// <summary>
	/// Synchronous function node with the 0071 layout. Because TResult is constrained to unmanaged,
	/// the return value is written through a ValueOutput.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_0071<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T7 : unmanaged
		where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public ValueInput<T7> Arg7;
		public readonly ValueOutput<TResult> Result;
		public SyncValueFunctionProxy_0071()
		{
			Result = new ValueOutput<TResult>(this);
		}
		protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = this.Arg0.Evaluate(context, default(T0));
			T1 arg1 = this.Arg1.Evaluate(context, default(T1));
			T2 arg2 = this.Arg2.Evaluate(context, default(T2));
			T3 arg3 = this.Arg3.Evaluate(context, default(T3));
			T4 arg4 = this.Arg4.Evaluate(context, default(T4));
			T5 arg5 = this.Arg5.Evaluate(context, default(T5));
			T6 arg6 = this.Arg6.Evaluate(context, default(T6));
			T7 arg7 = this.Arg7.Evaluate(context, default(T7));
			// The delegate's return value is written to Result in the same call. An exception from
			// the delegate skips the write.
			TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			Result.Write(result, context);
		}
	}
	/// <summary>
	/// Synchronous function node with the 0071 layout and an unconstrained TResult, written through
	/// an ObjectOutput; it otherwise matches SyncValueFunctionProxy_0071.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_0071<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T7 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public ValueInput<T7> Arg7;
		public readonly ObjectOutput<TResult> Result;
		public SyncObjectFunctionProxy_0071()
		{
			Result = new ObjectOutput<TResult>(this);
		}
		protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = this.Arg0.Evaluate(context, default(T0));
			T1 arg1 = this.Arg1.Evaluate(context, default(T1));
			T2 arg2 = this.Arg2.Evaluate(context, default(T2));
			T3 arg3 = this.Arg3.Evaluate(context, default(T3));
			T4 arg4 = this.Arg4.Evaluate(context, default(T4));
			T5 arg5 = this.Arg5.Evaluate(context, default(T5));
			T6 arg6 = this.Arg6.Evaluate(context, default(T6));
			T7 arg7 = this.Arg7.Evaluate(context, default(T7));
			// The returned value is written as-is, so a null result from a reference-type TResult
			// is passed on to Result.Write.
			TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			Result.Write(result, context);
		}
	}
	/// <summary>
	/// Async method node with the 0071 layout (object T0). Apart from T0 being read via
	/// ObjectInput, it behaves like AsyncMethodProxy_0070.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0071<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task>>
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T7 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public ValueInput<T7> Arg7;
		protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = this.Arg0.Evaluate(context, default(T0));
			T1 arg1 = this.Arg1.Evaluate(context, default(T1));
			T2 arg2 = this.Arg2.Evaluate(context, default(T2));
			T3 arg3 = this.Arg3.Evaluate(context, default(T3));
			T4 arg4 = this.Arg4.Evaluate(context, default(T4));
			T5 arg5 = this.Arg5.Evaluate(context, default(T5));
			T6 arg6 = this.Arg6.Evaluate(context, default(T6));
			T7 arg7 = this.Arg7.Evaluate(context, default(T7));
			// The await makes the node's task complete only once the delegate's task does, and
			// lets a fault propagate out of Execute.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	/// <summary>
	/// Async function node with the 0071 layout whose unmanaged TResult is written through a
	/// ValueOutput after the task completes.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0071<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>>>
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T7 : unmanaged
		where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public ValueInput<T7> Arg7;
		public readonly ValueOutput<TResult> Result;
		public AsyncValueFunctionProxy_0071()
		{
			Result = new ValueOutput<TResult>(this);
		}
		protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = this.Arg0.Evaluate(context, default(T0));
			T1 arg1 = this.Arg1.Evaluate(context, default(T1));
			T2 arg2 = this.Arg2.Evaluate(context, default(T2));
			T3 arg3 = this.Arg3.Evaluate(context, default(T3));
			T4 arg4 = this.Arg4.Evaluate(context, default(T4));
			T5 arg5 = this.Arg5.Evaluate(context, default(T5));
			T6 arg6 = this.Arg6.Evaluate(context, default(T6));
			T7 arg7 = this.Arg7.Evaluate(context, default(T7));
			// The result is written only after the awaited task succeeds. A faulted task skips
			// Result.Write, leaving the output unwritten for that run.
			TResult result = (await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7));
			Result.Write(result, context);
		}
	}
	/// <summary>
	/// Async function node with the 0071 layout and an unconstrained TResult written via
	/// ObjectOutput. It is the last of the nine combinations of sync or async, method or value or
	/// object result, and 0070 or 0071 layout in this file.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0071<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>>>
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T7 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public ValueInput<T7> Arg7;
		public readonly ObjectOutput<TResult> Result;
		public AsyncObjectFunctionProxy_0071()
		{
			Result = new ObjectOutput<TResult>(this);
		}
		protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = this.Arg0.Evaluate(context, default(T0));
			T1 arg1 = this.Arg1.Evaluate(context, default(T1));
			T2 arg2 = this.Arg2.Evaluate(context, default(T2));
			T3 arg3 = this.Arg3.Evaluate(context, default(T3));
			T4 arg4 = this.Arg4.Evaluate(context, default(T4));
			T5 arg5 = this.Arg5.Evaluate(context, default(T5));
			T6 arg6 = this.Arg6.Evaluate(context, default(T6));
			T7 arg7 = this.Arg7.Evaluate(context, default(T7));
			// Awaited before the write, so Result receives the completed task's value, which may
			// be null for a reference-type TResult.
			TResult result = (await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7));
			Result.Write(result, context);
		}
	}
}
