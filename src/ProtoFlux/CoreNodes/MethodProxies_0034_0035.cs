/*
 * Exposes delegates with eight parameters as graph nodes: each class holds one input field per
 * parameter, reads all eight inputs from the execution context in order Arg0 to Arg7, calls the
 * delegate it is given, and for functions writes the return value to its Result output. Parameters
 * whose type is constrained to unmanaged use ValueInput, which is evaluated with a default(T)
 * second argument; the others use ObjectInput, evaluated with the context alone. The _0034 group
 * treats T0 as unmanaged, while the _0035 group reads T0 as an object. Within each group, the
 * Value and Object function variants differ only in whether TResult is unmanaged, which decides
 * between ValueOutput and ObjectOutput. Async variants await the returned Task before anything is
 * written.
 */
using System;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System.Threading.Tasks;
namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Async action over eight parameters, where T0, T1, T3, T6 and T7 are unmanaged and T2, T4 and
	/// T5 are not. The input kind of each field must match that split.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0034<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T3 : unmanaged
		where T6 : unmanaged
		where T7 : unmanaged 
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;

		public global::ProtoFlux.Core.ValueInput<T1> Arg1;

		/// <summary>
		/// T2 has no unmanaged constraint, so it is read through ObjectInput, and its Evaluate call
		/// takes no default value.
		/// </summary>
		public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

		public global::ProtoFlux.Core.ValueInput<T3> Arg3;

		public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ValueInput<T6> Arg6;

		public global::ProtoFlux.Core.ValueInput<T7> Arg7;

		/// <summary>
		/// Overrides the base's Execute and receives the delegate and context from it. All eight
		/// inputs are evaluated before the delegate runs, so the delegate sees one snapshot of the
		/// inputs.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
		{
			// The second argument is default(T0), which for an int is 0 and for a bool is false.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// The returned Task is awaited, so this Execute completes only once the wrapped method
			// completes, and any exception it throws surfaces here.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}

	}
	/// <summary>
	/// Async function whose unmanaged TResult lets the awaited value go to a ValueOutput. Its
	/// inputs match AsyncMethodProxy_0034.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0034<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T3 : unmanaged
		where T6 : unmanaged
		where T7 : unmanaged
		where TResult : unmanaged 
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;

		public global::ProtoFlux.Core.ValueInput<T1> Arg1;

		public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

		public global::ProtoFlux.Core.ValueInput<T3> Arg3;

		public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ValueInput<T6> Arg6;

		public global::ProtoFlux.Core.ValueInput<T7> Arg7;

		/// <summary>
		/// Readonly and assigned only in the constructor, so each node instance keeps one output
		/// for its whole life.
		/// </summary>
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

		/// <summary>
		/// Evaluates the inputs exactly as the action variant does, then publishes the awaited
		/// result.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// Write runs only after the await resumes. If the Task faults, the exception
			// propagates and Result is not written for this call.
			Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
		}

		/// <summary>
		/// Creates the output with this node as its owner, so Result is never null after
		/// construction.
		/// </summary>
		public AsyncValueFunctionProxy_0034()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}

	}
	/// <summary>
	/// Same shape as the value-returning async function, except TResult is unconstrained and so
	/// goes to an ObjectOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0034<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T3 : unmanaged
		where T6 : unmanaged
		where T7 : unmanaged 
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;

		public global::ProtoFlux.Core.ValueInput<T1> Arg1;

		public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

		public global::ProtoFlux.Core.ValueInput<T3> Arg3;

		public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ValueInput<T6> Arg6;

		public global::ProtoFlux.Core.ValueInput<T7> Arg7;

		/// <summary>
		/// ObjectOutput is used here because TResult may be a reference type.
		/// </summary>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

		protected override async global::System.Threading.Tasks.Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// The awaited value is written through the same context that supplied the inputs.
			Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
		}

		public AsyncObjectFunctionProxy_0034()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}

	}
	/// <summary>
	/// Synchronous action with T0 unconstrained, unlike the _0034 group. The remaining constraints
	/// are unchanged: T1, T3, T6 and T7 are unmanaged.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Method Proxy")]
	public class SyncMethodProxy_0035<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
		where T1 : unmanaged
		where T3 : unmanaged
		where T6 : unmanaged
		where T7 : unmanaged 
	{
		/// <summary>
		/// T0 has no unmanaged constraint in this group, so it is an ObjectInput.
		/// </summary>
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

		public global::ProtoFlux.Core.ValueInput<T1> Arg1;

		public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

		public global::ProtoFlux.Core.ValueInput<T3> Arg3;

		public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ValueInput<T6> Arg6;

		public global::ProtoFlux.Core.ValueInput<T7> Arg7;

		/// <summary>
		/// Runs inline with no Task: the eight inputs are evaluated in order and then the Action is
		/// invoked.
		/// </summary>
		protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// The Action returns nothing, so this node writes no output, and an exception from it
			// propagates straight out of Execute.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}

	}
	/// <summary>
	/// Synchronous function with an unmanaged TResult, so its return value is written to a
	/// ValueOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_0035<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
		where T1 : unmanaged
		where T3 : unmanaged
		where T6 : unmanaged
		where T7 : unmanaged
		where TResult : unmanaged 
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

		public global::ProtoFlux.Core.ValueInput<T1> Arg1;

		public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

		public global::ProtoFlux.Core.ValueInput<T3> Arg3;

		public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ValueInput<T6> Arg6;

		public global::ProtoFlux.Core.ValueInput<T7> Arg7;

		/// <summary>
		/// Created in the constructor with this node as its owner.
		/// </summary>
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// The return value is written immediately in the same call, so readers of Result in
			// this context see it once Execute returns.
			Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
		}

		public SyncValueFunctionProxy_0035()
		{
			// Binding the output to this instance is what ties Result to the node.
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}

	}
	/// <summary>
	/// Synchronous function whose TResult carries no constraint, so the result goes through an
	/// ObjectOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_0035<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
		where T1 : unmanaged
		where T3 : unmanaged
		where T6 : unmanaged
		where T7 : unmanaged 
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

		public global::ProtoFlux.Core.ValueInput<T1> Arg1;

		public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

		public global::ProtoFlux.Core.ValueInput<T3> Arg3;

		public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ValueInput<T6> Arg6;

		public global::ProtoFlux.Core.ValueInput<T7> Arg7;

		/// <summary>
		/// Readonly output that can hold reference-typed results.
		/// </summary>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// A null return value is passed to Write unchanged, since nothing here checks it.
			Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
		}

		/// <summary>
		/// Allocates the ObjectOutput once per node instance.
		/// </summary>
		public SyncObjectFunctionProxy_0035()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}

	}
	/// <summary>
	/// Async action with T0 read as an object. Apart from the awaited Task, it matches
	/// SyncMethodProxy_0035.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0035<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>>
		where T1 : unmanaged
		where T3 : unmanaged
		where T6 : unmanaged
		where T7 : unmanaged 
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

		public global::ProtoFlux.Core.ValueInput<T1> Arg1;

		public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

		public global::ProtoFlux.Core.ValueInput<T3> Arg3;

		public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ValueInput<T6> Arg6;

		public global::ProtoFlux.Core.ValueInput<T7> Arg7;

		/// <summary>
		/// Gathers the same inputs as the synchronous action. The difference is that the wrapped
		/// method returns a Task, which is awaited.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// Nothing is written after the await, so completion of the returned Task is the node's
			// only outcome.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}

	}
	/// <summary>
	/// Async function with an unmanaged TResult and T0 read through ObjectInput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0035<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>>
		where T1 : unmanaged
		where T3 : unmanaged
		where T6 : unmanaged
		where T7 : unmanaged
		where TResult : unmanaged 
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

		public global::ProtoFlux.Core.ValueInput<T1> Arg1;

		public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

		public global::ProtoFlux.Core.ValueInput<T3> Arg3;

		public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ValueInput<T6> Arg6;

		public global::ProtoFlux.Core.ValueInput<T7> Arg7;

		/// <summary>
		/// ValueOutput is allowed because TResult is constrained to unmanaged.
		/// </summary>
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

		protected override async global::System.Threading.Tasks.Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// The await has to finish before Write is called, so a pending Task leaves Result
			// unwritten for as long as it stays pending.
			Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
		}

		public AsyncValueFunctionProxy_0035()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}

	}
	/// <summary>
	/// Async function with no constraint on TResult, pairing ObjectInput for T0 with an
	/// ObjectOutput result.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0035<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>>
		where T1 : unmanaged
		where T3 : unmanaged
		where T6 : unmanaged
		where T7 : unmanaged 
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

		public global::ProtoFlux.Core.ValueInput<T1> Arg1;

		public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

		public global::ProtoFlux.Core.ValueInput<T3> Arg3;

		public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ValueInput<T6> Arg6;

		public global::ProtoFlux.Core.ValueInput<T7> Arg7;

		/// <summary>
		/// Holds the awaited reference or value result for the graph.
		/// </summary>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

		protected override async global::System.Threading.Tasks.Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// As in the other async functions, a faulted or cancelled Task throws from the await,
			// and Write is skipped.
			Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
		}

		/// <summary>
		/// Constructs the output bound to this node, mirroring the other function proxies.
		/// </summary>
		public AsyncObjectFunctionProxy_0035()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}

	}
}
