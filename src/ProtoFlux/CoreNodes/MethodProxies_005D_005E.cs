/*
 * These generic nodes let a ProtoFlux graph call a delegate that takes seven parameters. In each
 * Execute, the seven inputs are evaluated in order from Arg0 to Arg6, with default(T) passed as
 * the fallback value, and the results are handed to the delegate supplied by the base class. Type
 * parameters constrained to unmanaged are read through ValueInput, and the rest through
 * ObjectInput. The _005D classes put value inputs at positions 1 and 5, and the _005E classes put
 * them at 0 and 5. Function variants write the delegate's return to Result through the context,
 * and the async variants await the delegate's task before writing.
 */
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Wraps an Action. Nothing is written back, so the delegate's own side effects are the node's
	/// only effect.
	/// </summary>
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_005D<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T1 : unmanaged where T5 : unmanaged
	{
		/// <summary>
		/// T0 has no constraint, so it is read as an object input. Each input's kind must match its
		/// type parameter's where clause.
		/// </summary>
		public ObjectInput<T0> Arg0;

		/// <summary>
		/// T1 is constrained to unmanaged, which is required for it to be read through ValueInput.
		/// </summary>
		public ValueInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		/// <summary>
		/// All seven arguments are evaluated before the delegate runs, so evaluation side effects
		/// happen first and in order Arg0 to Arg6.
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
			// If the delegate throws, the exception leaves Execute.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
	/// <summary>
	/// Same input layout as the method proxy, plus a return value. Because TResult is constrained
	/// to unmanaged, the result goes out through a ValueOutput.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_005D<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T5 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		/// <summary>
		/// This field is readonly, so it can only be assigned in the constructor below.
		/// </summary>
		public readonly ValueOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// If the delegate throws here, Result.Write is skipped and no new value is written for
			// this call.
			TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(value, context);
		}

		/// <summary>
		/// Creates the output with this node as its owner. The cast to Node selects the constructor
		/// overload that takes the owning node.
		/// </summary>
		public SyncValueFunctionProxy_005D()
		{
			Result = new ValueOutput<TResult>((Node)this);
		}
	}
	/// <summary>
	/// The object counterpart of the value function proxy: TResult has no constraint, so the result
	/// uses an ObjectOutput.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_005D<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T5 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		/// <summary>
		/// Readonly like the value variant's Result, and created in the constructor with this node
		/// as owner.
		/// </summary>
		public readonly ObjectOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(value, context);
		}

		public SyncObjectFunctionProxy_005D()
		{
			Result = new ObjectOutput<TResult>((Node)this);
		}
	}
	/// <summary>
	/// The delegate returns a Task. The base is DataModelAsyncMethodProxy, whose Execute returns a
	/// Task in place of void.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_005D<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T1 : unmanaged where T5 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		/// <summary>
		/// The inputs are read synchronously before the first await, so they reflect the graph
		/// state at the moment of the call.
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
			// Execute's task completes only when the delegate's task completes. A fault in that
			// task surfaces when Execute's task is awaited.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
	/// <summary>
	/// Async counterpart of the value function proxy: the delegate returns Task&lt;TResult&gt; and
	/// TResult must be unmanaged.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_005D<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T5 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		public readonly ValueOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// Control resumes here only after the delegate's task finishes, so Result is never
			// written with an unfinished value.
			TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(value, context);
		}

		public AsyncValueFunctionProxy_005D()
		{
			Result = new ValueOutput<TResult>((Node)this);
		}
	}
	/// <summary>
	/// Async object-result variant: TResult is unconstrained and written through an ObjectOutput
	/// after the await.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_005D<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T5 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		public readonly ObjectOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// If the awaited task faults, the exception is raised here and the write below does
			// not happen.
			TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(value, context);
		}

		public AsyncObjectFunctionProxy_005D()
		{
			Result = new ObjectOutput<TResult>((Node)this);
		}
	}
	/// <summary>
	/// Start of the _005E layout: T0 and T5 are the unmanaged parameters, so Arg0 and Arg5 are
	/// value inputs and the other five are object inputs.
	/// </summary>
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_005E<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T5 : unmanaged
	{
		/// <summary>
		/// Arg0 is a ValueInput here, unlike the _005D classes where it is an object input.
		/// </summary>
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		/// <summary>
		/// Same evaluate-then-invoke order as the _005D method proxy, differing only in which
		/// inputs are value inputs.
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
	/// Value-result function proxy for the _005E layout. TResult must be unmanaged to fit
	/// ValueOutput.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_005E<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T5 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		public readonly ValueOutput<TResult> Result;

		/// <summary>
		/// Arguments are gathered in order Arg0 to Arg6 before the delegate is invoked.
		/// </summary>
		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// The write below runs only if the delegate returns normally.
			TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(value, context);
		}

		public SyncValueFunctionProxy_005E()
		{
			Result = new ValueOutput<TResult>((Node)this);
		}
	}
	/// <summary>
	/// Object-result function proxy for the _005E layout. There is no constraint on TResult.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_005E<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T5 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		/// <summary>
		/// Readonly and assigned once in the constructor, with this node as owner.
		/// </summary>
		public readonly ObjectOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(value, context);
		}

		public SyncObjectFunctionProxy_005E()
		{
			Result = new ObjectOutput<TResult>((Node)this);
		}
	}
	/// <summary>
	/// Async method proxy for the _005E layout. It awaits the delegate's task and produces no
	/// output value.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_005E<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T5 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// Awaiting ties completion of Execute's task to completion of the delegate's task.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
}
