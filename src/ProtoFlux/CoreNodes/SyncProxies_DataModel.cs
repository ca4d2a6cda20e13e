/*
 * Wraps a delegate of seven parameters as a graph node. Each class exposes one input per
 * parameter, and its Execute override evaluates the inputs against the given context in order Arg0
 * to Arg6 and calls the delegate it receives. Function variants then write the return value to
 * Result. Type parameters constrained to unmanaged are read through ValueInput and the rest
 * through ObjectInput; results use ValueOutput when TResult is unmanaged and ObjectOutput
 * otherwise. Sync variants call the delegate directly, while async variants await its task before
 * writing anything. The _0071 and _0072 groups differ only in which argument slots are value
 * inputs.
 */
#pragma warning disable
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Action-backed node: Arg1, Arg2 and Arg3 are value inputs because T1, T2 and T3 must be
	/// unmanaged, while Arg0, Arg4, Arg5 and Arg6 take any type through object inputs.
	/// </summary>
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_0071<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		/// <summary>
		/// Field order matches the delegate's parameter order, so ArgN always feeds parameter N of
		/// the call.
		/// </summary>
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;

		/// <summary>
		/// Every input is read into a local before the delegate runs, so the call sees one
		/// consistent set of values. Each Evaluate receives default(T) of its own type as its
		/// second argument.
		/// </summary>
		protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context, default(T0));
			var arg1 = Arg1.Evaluate(context, default(T1));
			var arg2 = Arg2.Evaluate(context, default(T2));
			var arg3 = Arg3.Evaluate(context, default(T3));
			var arg4 = Arg4.Evaluate(context, default(T4));
			var arg5 = Arg5.Evaluate(context, default(T5));
			var arg6 = Arg6.Evaluate(context, default(T6));
			// There is no return value, so nothing is written back. An exception thrown by the
			// delegate propagates out of Execute.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}

	/// <summary>
	/// Same inputs as SyncMethodProxy_0071. TResult must also be unmanaged here, which lets the
	/// result go to a ValueOutput.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_0071<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		/// <summary>
		/// readonly, so the output assigned in the constructor stays the one this node exposes for
		/// its whole lifetime.
		/// </summary>
		public readonly ValueOutput<TResult> Result;

		/// <summary>
		/// The output is built with this node as its argument, so each instance gets its own
		/// Result.
		/// </summary>
		public SyncValueFunctionProxy_0071()
		{
			Result = new ValueOutput<TResult>(this);
		}

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context, default(T0));
			var arg1 = Arg1.Evaluate(context, default(T1));
			var arg2 = Arg2.Evaluate(context, default(T2));
			var arg3 = Arg3.Evaluate(context, default(T3));
			var arg4 = Arg4.Evaluate(context, default(T4));
			var arg5 = Arg5.Evaluate(context, default(T5));
			var arg6 = Arg6.Evaluate(context, default(T6));
			// The delegate runs only after all seven arguments have been evaluated.
			var value8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			// Reached only if the delegate returns normally, so a throwing delegate leaves Result
			// unwritten by this call.
			Result.Write(value8, context);
		}
	}

	/// <summary>
	/// Counterpart of SyncValueFunctionProxy_0071 for a TResult without the unmanaged constraint,
	/// so the result is held in an ObjectOutput.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_0071<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		/// <summary>
		/// Assigned once in the constructor with this node as its argument.
		/// </summary>
		public readonly ObjectOutput<TResult> Result;

		public SyncObjectFunctionProxy_0071()
		{
			Result = new ObjectOutput<TResult>(this);
		}

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context, default(T0));
			var arg1 = Arg1.Evaluate(context, default(T1));
			var arg2 = Arg2.Evaluate(context, default(T2));
			var arg3 = Arg3.Evaluate(context, default(T3));
			var arg4 = Arg4.Evaluate(context, default(T4));
			var arg5 = Arg5.Evaluate(context, default(T5));
			var arg6 = Arg6.Evaluate(context, default(T6));
			var value8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(value8, context);
		}
	}

	/// <summary>
	/// Async counterpart of SyncMethodProxy_0071: the delegate returns a Task, and the node derives
	/// from DataModelAsyncMethodProxy instead.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0071<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;

		/// <summary>
		/// Arguments are evaluated synchronously, before the first await, so they are read in the
		/// caller's context rather than after any suspension.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context, default(T0));
			var arg1 = Arg1.Evaluate(context, default(T1));
			var arg2 = Arg2.Evaluate(context, default(T2));
			var arg3 = Arg3.Evaluate(context, default(T3));
			var arg4 = Arg4.Evaluate(context, default(T4));
			var arg5 = Arg5.Evaluate(context, default(T5));
			var arg6 = Arg6.Evaluate(context, default(T6));
			// Awaiting ties completion of the Task returned by Execute to the delegate's task. A
			// faulted task rethrows here.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}

	/// <summary>
	/// Async function with an unmanaged TResult: the awaited Task&lt;TResult&gt; value goes to a
	/// ValueOutput.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0071<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public readonly ValueOutput<TResult> Result;

		public AsyncValueFunctionProxy_0071()
		{
			Result = new ValueOutput<TResult>(this);
		}

		/// <summary>
		/// Same evaluation order as the sync variants. The only difference is the await on the
		/// delegate's result.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context, default(T0));
			var arg1 = Arg1.Evaluate(context, default(T1));
			var arg2 = Arg2.Evaluate(context, default(T2));
			var arg3 = Arg3.Evaluate(context, default(T3));
			var arg4 = Arg4.Evaluate(context, default(T4));
			var arg5 = Arg5.Evaluate(context, default(T5));
			var arg6 = Arg6.Evaluate(context, default(T6));
			// await unwraps Task<TResult> to TResult. If the task faults or is cancelled, the
			// exception surfaces here and Result is not written.
			var value8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			// Written only after the task completes, so Result never holds a value before the
			// asynchronous work finishes.
			Result.Write(value8, context);
		}
	}

	/// <summary>
	/// Async function whose TResult has no unmanaged constraint, so the result is written through
	/// an ObjectOutput.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0071<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public readonly ObjectOutput<TResult> Result;

		public AsyncObjectFunctionProxy_0071()
		{
			Result = new ObjectOutput<TResult>(this);
		}

		/// <summary>
		/// Evaluates all inputs, awaits the delegate, then writes the unwrapped value, in that
		/// order.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context, default(T0));
			var arg1 = Arg1.Evaluate(context, default(T1));
			var arg2 = Arg2.Evaluate(context, default(T2));
			var arg3 = Arg3.Evaluate(context, default(T3));
			var arg4 = Arg4.Evaluate(context, default(T4));
			var arg5 = Arg5.Evaluate(context, default(T5));
			var arg6 = Arg6.Evaluate(context, default(T6));
			var value8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(value8, context);
		}
	}

	/// <summary>
	/// Second layout: T0, T2 and T3 are unmanaged, so Arg0, Arg2 and Arg3 are value inputs, and
	/// Arg1, Arg4, Arg5 and Arg6 are object inputs.
	/// </summary>
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_0072<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		/// <summary>
		/// Unlike the _0071 group, the first argument is the value input here and the second is the
		/// object input.
		/// </summary>
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;

		/// <summary>
		/// Evaluates Arg0 to Arg6 in order, then calls the delegate once with them.
		/// </summary>
		protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context, default(T0));
			var arg1 = Arg1.Evaluate(context, default(T1));
			var arg2 = Arg2.Evaluate(context, default(T2));
			var arg3 = Arg3.Evaluate(context, default(T3));
			var arg4 = Arg4.Evaluate(context, default(T4));
			var arg5 = Arg5.Evaluate(context, default(T5));
			var arg6 = Arg6.Evaluate(context, default(T6));
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}

	/// <summary>
	/// _0072 argument layout with an unmanaged TResult, which is written to a ValueOutput.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_0072<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public readonly ValueOutput<TResult> Result;

		public SyncValueFunctionProxy_0072()
		{
			Result = new ValueOutput<TResult>(this);
		}

		/// <summary>
		/// The delegate's result is written to Result only after it returns normally.
		/// </summary>
		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context, default(T0));
			var arg1 = Arg1.Evaluate(context, default(T1));
			var arg2 = Arg2.Evaluate(context, default(T2));
			var arg3 = Arg3.Evaluate(context, default(T3));
			var arg4 = Arg4.Evaluate(context, default(T4));
			var arg5 = Arg5.Evaluate(context, default(T5));
			var arg6 = Arg6.Evaluate(context, default(T6));
			var value8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(value8, context);
		}
	}

	/// <summary>
	/// _0072 argument layout with an unconstrained TResult, which is written to an ObjectOutput.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_0072<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public readonly ObjectOutput<TResult> Result;

		public SyncObjectFunctionProxy_0072()
		{
			Result = new ObjectOutput<TResult>(this);
		}

		/// <summary>
		/// Same flow as the value variant: evaluate all inputs, call, then write the result.
		/// </summary>
		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context, default(T0));
			var arg1 = Arg1.Evaluate(context, default(T1));
			var arg2 = Arg2.Evaluate(context, default(T2));
			var arg3 = Arg3.Evaluate(context, default(T3));
			var arg4 = Arg4.Evaluate(context, default(T4));
			var arg5 = Arg5.Evaluate(context, default(T5));
			var arg6 = Arg6.Evaluate(context, default(T6));
			var value8 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(value8, context);
		}
	}

	/// <summary>
	/// Async method with the _0072 argument layout. There is no Result, so completion of the
	/// returned task is the only outcome.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0072<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ObjectInput<T5> Arg5;
		public ObjectInput<T6> Arg6;

		/// <summary>
		/// All arguments are read before the delegate is invoked and before any suspension.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context, default(T0));
			var arg1 = Arg1.Evaluate(context, default(T1));
			var arg2 = Arg2.Evaluate(context, default(T2));
			var arg3 = Arg3.Evaluate(context, default(T3));
			var arg4 = Arg4.Evaluate(context, default(T4));
			var arg5 = Arg5.Evaluate(context, default(T5));
			var arg6 = Arg6.Evaluate(context, default(T6));
			// The node's task completes or faults together with the delegate's task.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
}
