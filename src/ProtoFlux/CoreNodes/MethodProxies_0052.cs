/*
 * Adapts seven-argument delegates into graph nodes in six forms: a method proxy, a value-result
 * function proxy and an object-result function proxy, each in a synchronous and an async form. T0,
 * T2, T3 and T5 have the unmanaged constraint and are read through ValueInput, while T1, T4 and T6
 * have no constraint and are read through ObjectInput; every class here keeps that layout. Each
 * Execute evaluates all seven inputs in order and then invokes the delegate supplied by its base
 * class. The function forms then write the return value to Result, and the async forms await the
 * task before writing. Classes that have a result create it in their constructor.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine.ProtoFlux;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Wraps an Action, so the delegate returns nothing and this node has no output; its only
	/// effect is the call's side effects.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Method Proxy", false)]
	public class SyncMethodProxy_0052<T0, T1, T2, T3, T4, T5, T6> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged
	{
		/// <summary>
		/// ValueInput versus ObjectInput tracks the class's unmanaged constraints, so each must
		/// change together with the other; for example, T1 has no constraint and therefore stays an
		/// ObjectInput.
		/// </summary>
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

		protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			// Inputs are read in declaration order, Arg0 first, and all of them before the call,
			// so an evaluation that throws stops the node before the delegate runs.
			T0 arg0 = Arg0.Evaluate<T0>(context);
			T1 arg1 = Arg1.Evaluate<T1>(context);
			T2 arg2 = Arg2.Evaluate<T2>(context);
			T3 arg3 = Arg3.Evaluate<T3>(context);
			T4 arg4 = Arg4.Evaluate<T4>(context);
			T5 arg5 = Arg5.Evaluate<T5>(context);
			T6 arg6 = Arg6.Evaluate<T6>(context);
			// Nothing here catches exceptions, so any exception from the delegate propagates out
			// of Execute.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
	/// <summary>
	/// Takes the same inputs as the method proxy and adds a result; TResult is unmanaged, so the
	/// value goes through a ValueOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
	public class SyncValueFunctionProxy_0052<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
		/// <summary>
		/// Readonly and assigned in the constructor, where the node passes itself as the owner of
		/// the output.
		/// </summary>
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate<T0>(context);
			T1 arg1 = Arg1.Evaluate<T1>(context);
			T2 arg2 = Arg2.Evaluate<T2>(context);
			T3 arg3 = Arg3.Evaluate<T3>(context);
			T4 arg4 = Arg4.Evaluate<T4>(context);
			T5 arg5 = Arg5.Evaluate<T5>(context);
			T6 arg6 = Arg6.Evaluate<T6>(context);
			// The return value is held in a local and then written to Result with the same context
			// that was used to evaluate the inputs.
			TResult value8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write<TResult>(value8, context);
		}

		public SyncValueFunctionProxy_0052()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Differs from the value variant only in leaving TResult unconstrained and writing through an
	/// ObjectOutput; both share the display name Function Proxy.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
	public class SyncObjectFunctionProxy_0052<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate<T0>(context);
			T1 arg1 = Arg1.Evaluate<T1>(context);
			T2 arg2 = Arg2.Evaluate<T2>(context);
			T3 arg3 = Arg3.Evaluate<T3>(context);
			T4 arg4 = Arg4.Evaluate<T4>(context);
			T5 arg5 = Arg5.Evaluate<T5>(context);
			T6 arg6 = Arg6.Evaluate<T6>(context);
			TResult value8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			// Runs only after a normal return; if the delegate throws, Result is not written for
			// this call.
			Result.Write<TResult>(value8, context);
		}

		public SyncObjectFunctionProxy_0052()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async form of the method proxy: the delegate returns a Task, and Execute finishes only when
	/// that task completes.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Method Proxy", false)]
	public class AsyncMethodProxy_0052<T0, T1, T2, T3, T4, T5, T6> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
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
			// Awaiting the task, rather than discarding it, ties this node's completion to the
			// delegate's and lets the task's exceptions reach the caller of Execute.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
	/// <summary>
	/// Async function proxy for an unmanaged TResult; the awaited value is written through a
	/// ValueOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy", false)]
	public class AsyncValueFunctionProxy_0052<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where TResult : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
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
			// Inputs were evaluated once before the call, so a change to an input while the task
			// is pending does not reach this call.
			TResult value8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write<TResult>(value8, context);
		}

		/// <summary>
		/// Creates the readonly Result before any Execute can run, with this node as its owner.
		/// </summary>
		public AsyncValueFunctionProxy_0052()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async function proxy for an unconstrained TResult, written through an ObjectOutput once the
	/// task completes.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy", false)]
	public class AsyncObjectFunctionProxy_0052<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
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
			// Runs only if the awaited task completes successfully; a faulted or cancelled task
			// throws at the await and this write is skipped.
			Result.Write<TResult>(value8, context);
		}

		/// <summary>
		/// This is the only assignment of the readonly Result, so any added readonly output would
		/// also have to be created here.
		/// </summary>
		public AsyncObjectFunctionProxy_0052()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}
}
