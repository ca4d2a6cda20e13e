/*
 * Adapts seven-argument delegates into graph nodes. Each class reads seven inputs from the
 * execution context and calls the delegate that its base class passes to Execute. Function forms
 * then write the return value to Result, and the async forms first await the returned task. T1,
 * T2, T3 and T5 have the unmanaged constraint and are read through ValueInput, while T0, T4 and T6
 * have no constraint and are read through ObjectInput; every class here keeps that layout. A
 * result goes to ValueOutput or ObjectOutput depending on whether TResult is unmanaged.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine.ProtoFlux;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// TResult has no constraint here, so the return value is written through an ObjectOutput
	/// rather than a ValueOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
	public class SyncObjectFunctionProxy_0051<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged
	{
		/// <summary>
		/// Each input's kind follows the generic constraints, so a parameter that gains or loses
		/// the unmanaged constraint must switch between ValueInput and ObjectInput to match.
		/// </summary>
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
		/// <summary>
		/// Readonly, so it is created once in the constructor with this node as its owner and never
		/// replaced.
		/// </summary>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			// All seven inputs are evaluated in order, Arg0 through Arg6, before the delegate
			// runs, so the delegate receives one set of values per call and a throwing evaluation
			// stops the node before the call.
			T0 arg0 = Arg0.Evaluate<T0>(context);
			T1 arg1 = Arg1.Evaluate<T1>(context);
			T2 arg2 = Arg2.Evaluate<T2>(context);
			T3 arg3 = Arg3.Evaluate<T3>(context);
			T4 arg4 = Arg4.Evaluate<T4>(context);
			T5 arg5 = Arg5.Evaluate<T5>(context);
			T6 arg6 = Arg6.Evaluate<T6>(context);
			TResult value8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			// Reached only if the delegate returns normally; if it throws, Result is not written
			// for this execution.
			Result.Write<TResult>(value8, context);
		}

		public SyncObjectFunctionProxy_0051()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Wraps a delegate that returns a plain Task, so the node has no output and Execute completes
	/// only when that task does.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Method Proxy", false)]
	public class AsyncMethodProxy_0051<T0, T1, T2, T3, T4, T5, T6> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

		protected override async Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate<T0>(context);
			T1 arg1 = Arg1.Evaluate<T1>(context);
			T2 arg2 = Arg2.Evaluate<T2>(context);
			T3 arg3 = Arg3.Evaluate<T3>(context);
			T4 arg4 = Arg4.Evaluate<T4>(context);
			T5 arg5 = Arg5.Evaluate<T5>(context);
			T6 arg6 = Arg6.Evaluate<T6>(context);
			// Awaiting the task lets a fault or cancellation from it surface through Execute to
			// its caller.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
	/// <summary>
	/// TResult must be unmanaged here, so the awaited value goes through a ValueOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy", false)]
	public class AsyncValueFunctionProxy_0051<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

		protected override async Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate<T0>(context);
			T1 arg1 = Arg1.Evaluate<T1>(context);
			T2 arg2 = Arg2.Evaluate<T2>(context);
			T3 arg3 = Arg3.Evaluate<T3>(context);
			T4 arg4 = Arg4.Evaluate<T4>(context);
			T5 arg5 = Arg5.Evaluate<T5>(context);
			T6 arg6 = Arg6.Evaluate<T6>(context);
			// Result is written only after the awaited task finishes successfully; a faulted task
			// throws at the await and the write is skipped.
			TResult value8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write<TResult>(value8, context);
		}

		public AsyncValueFunctionProxy_0051()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Same inputs and flow as the value variant, but TResult is unconstrained and is written
	/// through an ObjectOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy", false)]
	public class AsyncObjectFunctionProxy_0051<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

		protected override async Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate<T0>(context);
			T1 arg1 = Arg1.Evaluate<T1>(context);
			T2 arg2 = Arg2.Evaluate<T2>(context);
			T3 arg3 = Arg3.Evaluate<T3>(context);
			T4 arg4 = Arg4.Evaluate<T4>(context);
			T5 arg5 = Arg5.Evaluate<T5>(context);
			T6 arg6 = Arg6.Evaluate<T6>(context);
			TResult value8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write<TResult>(value8, context);
		}

		/// <summary>
		/// Assigns the readonly Result with this node as owner; because it is set only here, no
		/// other code path can replace it.
		/// </summary>
		public AsyncObjectFunctionProxy_0051()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}
}
