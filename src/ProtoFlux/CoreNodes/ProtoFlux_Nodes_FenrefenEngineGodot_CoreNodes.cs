/*
 * Turns delegates into ProtoFlux nodes. Each class reads its argument ports through the execution
 * context, calls the delegate its base class passes to Execute, and for functions writes the
 * return value to a Result output. The classes differ in three ways: six or seven arguments; a
 * delegate that returns nothing, a value or a Task; and value ports (type parameter constrained to
 * unmanaged) versus object ports (unconstrained). In every Execute the arguments are read from
 * Arg0 upward before the delegate runs. Result is written only after the call, or its awaited
 * task, completes. Each Result port is created once in the constructor with the node as its owner.
 */
using System;
using FenrefenEngine;
using Renderite.Shared;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using System.Threading.Tasks;
// ReSharper disable InconsistentNaming
namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Six object-port arguments feed a Task-returning function whose result goes to a value
	/// output. Only TResult carries the unmanaged constraint, because only the output is a value
	/// port. Every class in this file passes false as the second NodeName argument.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy", false)]
	public class AsyncValueFunctionProxy_003F<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>>> where TResult : unmanaged
	{
		/// <summary>
		/// An object port fits T0 because T0 has no unmanaged constraint. T1 through T5 below
		/// follow the same rule.
		/// </summary>
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
		/// <summary>
		/// This field is readonly and assigned only in the constructor, so the output port stays
		/// the same object for the node's whole life. ValueOutput is why TResult must be unmanaged
		/// here.
		/// </summary>
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
		/// <summary>
		/// Everything before the await runs synchronously. So all six inputs are read at the moment
		/// the node fires, not after the task resumes.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			// default(T0) is passed as the third argument to Evaluate as the fallback value: null
			// for a reference type, zero for a number. Each cast hands the same context object to
			// the extension method.
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
			// If the task faults or is cancelled, the exception leaves Execute through its
			// returned Task and the Write below is skipped, so Result keeps whatever it held
			// before.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5);
			// The write uses the same context variable that was captured before the await, so the
			// result goes to the context that started the call.
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
		}

		/// <summary>
		/// The port is built with this node as owner. Without it the readonly field would keep its
		/// default and the Write in Execute would have no port to target.
		/// </summary>
		public AsyncValueFunctionProxy_003F()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Same flow as the class above, but TResult is unconstrained and goes to an ObjectOutput, so
	/// the awaited function may return a reference type.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy", false)]
	public class AsyncObjectFunctionProxy_003F<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>>>
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
		/// <summary>
		/// ObjectOutput takes a TResult with no unmanaged constraint. The returned value is passed
		/// to Write without any null check.
		/// </summary>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
		/// <summary>
		/// The order is the same as in the value-output variant: read all six inputs, await the
		/// delegate's task, then write the result.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
			// Control returns to the caller at this await. The lines after it run when the task
			// finishes.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
		}

		public AsyncObjectFunctionProxy_003F()
		{
			// The output is tied to this node instance, like the value-output variant's port.
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Seven value-port arguments and an Action that returns nothing, so this node declares no
	/// Result port and only causes whatever the Action itself does.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Method Proxy", false)]
	public class SyncMethodProxy_0000<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		/// <summary>
		/// ValueInput needs an unmanaged T0, which matches the class constraints. A reference-type
		/// first parameter needs the object-port layout of the last two classes.
		/// </summary>
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		/// <summary>
		/// Runs fully synchronously. Each argument is evaluated, then the Action is invoked at
		/// once, and any exception it throws passes straight out of Execute.
		/// </summary>
		protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
		{
			// With T0 as int, the fallback handed to Evaluate is default(int), which is 0. With
			// bool it would be false.
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
			// The Action receives the seven values exactly as read above. If evaluating an input
			// has side effects, they have all happened by now.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
	/// <summary>
	/// Synchronous function with seven value-port arguments and an unmanaged result written to a
	/// value output. It matches the seven-argument async value function later in the file, minus
	/// the await.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
	public class SyncValueFunctionProxy_0000<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		/// <summary>
		/// A readonly value output, created once in the constructor below.
		/// </summary>
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
		/// <summary>
		/// Everything happens in one synchronous pass, so the new Result is in the context as soon
		/// as Execute returns.
		/// </summary>
		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			// Inputs are evaluated one after another in declaration order, each with default(T) as
			// its fallback.
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
			// If the Func throws, the Write below never runs and the previous Result value stays.
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			// Stores the return value on the Result port through the context that was passed in
			// for this run.
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
		}

		/// <summary>
		/// Creates the output port owned by this node. Without it, Result would stay unassigned.
		/// </summary>
		public SyncValueFunctionProxy_0000()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Differs from the class above only in TResult: it has no constraint and goes to an
	/// ObjectOutput. All seven arguments are still value ports.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
	public class SyncObjectFunctionProxy_0000<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		/// <summary>
		/// ObjectOutput because TResult may be a reference type here.
		/// </summary>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
		/// <summary>
		/// Same single-pass sequence: read the seven inputs, call the Func, write its return value.
		/// </summary>
		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
			// A null return from the Func is passed to Write unchanged.
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
		}

		/// <summary>
		/// Binds the object output to this node instance.
		/// </summary>
		public SyncObjectFunctionProxy_0000()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async form of the seven-argument Action node. The delegate returns a plain Task, so there is
	/// no result to write, and the Task from Execute finishes when the delegate's task does.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Method Proxy", false)]
	public class AsyncMethodProxy_0000<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		/// <summary>
		/// All seven arguments are read before the await, so later changes to the inputs do not
		/// reach this call.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
			// Awaiting the task, rather than discarding it, lets its faults or cancellation
			// surface through the Task that Execute returns.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
	/// <summary>
	/// Seven value-port arguments and a Task&lt;TResult&gt; with an unmanaged TResult written to a
	/// value output once the task completes.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy", false)]
	public class AsyncValueFunctionProxy_0000<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
		/// <summary>
		/// Inputs are read synchronously, the task is awaited, and only then is Result written.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
			// A faulted or cancelled task throws here, and Result is left unchanged.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			// Runs only after a successful await, using the context captured when Execute began.
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
		}

		/// <summary>
		/// The output is owned by this node and exists before Execute can run.
		/// </summary>
		public AsyncValueFunctionProxy_0000()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async seven-argument function whose unconstrained TResult goes to an object output. The
	/// arguments are still value ports.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy", false)]
	public class AsyncObjectFunctionProxy_0000<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		/// <summary>
		/// ObjectOutput lets the awaited function return a reference type.
		/// </summary>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
		/// <summary>
		/// Sequence: read seven inputs, await the task, write the result. The write is never
		/// reached if the await throws.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
			// The awaited value may be null for reference types, and it is written without a
			// check.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			// Writes through the same context that supplied the inputs.
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
		}

		/// <summary>
		/// Binds this object output to the node.
		/// </summary>
		public AsyncObjectFunctionProxy_0000()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Mixed ports: Arg0 is an object port because T0 is unconstrained, while Arg1 to Arg6 stay
	/// value ports under their unmanaged constraints. So the first parameter may be a reference
	/// type.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Method Proxy", false)]
	public class SyncMethodProxy_0001<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		/// <summary>
		/// The only object port in this class. It is evaluated first, with null as the fallback
		/// when T0 is a reference type.
		/// </summary>
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		/// <summary>
		/// Synchronous. The seven values are gathered in order, then passed to the Action in the
		/// same order.
		/// </summary>
		protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
		{
			// Uses the same Evaluate call as the value ports. Only the port type differs.
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
			// Any exception from the Action propagates out of Execute.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
	/// <summary>
	/// Same mixed layout as the previous class, with an unmanaged TResult written to a value output
	/// after a synchronous call.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
	public class SyncValueFunctionProxy_0001<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
	{
		/// <summary>
		/// Object port for an unconstrained T0. The other six arguments are value ports.
		/// </summary>
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		/// <summary>
		/// A value output, which is why TResult is constrained to unmanaged.
		/// </summary>
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
		/// <summary>
		/// Reads all seven inputs in order, calls the Func once, and writes its return value.
		/// </summary>
		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			// default(T0) is the fallback handed to Evaluate, which is null if T0 is a reference
			// type.
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T5));
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T6));
			// If the Func throws, the Write below is skipped and Result keeps its earlier value.
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			// Publishes the return value on Result through the context passed to this run.
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
		}

		/// <summary>
		/// Creates the value output owned by this node, so Execute always has a port to write to.
		/// </summary>
		public SyncValueFunctionProxy_0001()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}
}
