/*
 * Exposes eight-argument delegates as graph nodes: each class reads eight inputs from the
 * execution context, calls the delegate it is given, and writes any return value to a Result
 * output. The generic constraints decide each socket's kind: parameters constrained to unmanaged
 * get a ValueInput, and the rest get an ObjectInput. In the _0088 classes, T3 and T7 are object
 * inputs; in the _0089 classes, T0 is one as well. Sync and async variants take the same inputs
 * and differ only in whether the delegate's result is awaited.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Async node for a delegate that returns a plain Task, so it has no output; it only waits for
	/// the call to finish.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0088<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ValueInput<T6> Arg6;

		public ObjectInput<T7> Arg7;

		/// <summary>
		/// The delegate comes from the DataModelAsyncMethodProxy base; this override only gathers
		/// arguments and awaits the call.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
		{
			// Inputs are evaluated one after another, Arg0 to Arg7, before the call, and
			// default(Tn) is passed alongside the context. The delegate therefore sees values
			// captured at this moment, not values read later while it runs.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// If the delegate throws or its task faults, the await rethrows that exception out of
			// Execute.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	/// <summary>
	/// Same inputs as the method proxy, but the delegate returns Task&lt;TResult&gt;. Because
	/// TResult is constrained to unmanaged, the result goes to a ValueOutput.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0088<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ValueInput<T6> Arg6;

		public ObjectInput<T7> Arg7;

		/// <summary>
		/// Readonly, and assigned only in the constructor, so each node keeps a single output for
		/// its whole life.
		/// </summary>
		public readonly ValueOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// The result exists only after the await completes; a faulted task leaves Result
			// unwritten on this run.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// The write uses the same context the inputs were read from, after the await has
			// resumed.
			Result.Write(val, context);
		}

		/// <summary>
		/// Creates the output with this node as its owner, so the output is bound to this node.
		/// </summary>
		public AsyncValueFunctionProxy_0088()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Counterpart of the value function proxy for a TResult without the unmanaged constraint, so
	/// the result is written through an ObjectOutput. The inputs and their evaluation order are
	/// identical.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0088<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ValueInput<T6> Arg6;

		public ObjectInput<T7> Arg7;

		/// <summary>
		/// Same single-assignment rule as the value variant's Result, but object-typed.
		/// </summary>
		public readonly ObjectOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// Skipped when the awaited task throws, since the exception leaves Execute first.
			Result.Write(val, context);
		}

		public AsyncObjectFunctionProxy_0088()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Synchronous counterpart for an Action. Unlike the _0088 group, T0 has no unmanaged
	/// constraint here, which is why Arg0 becomes an ObjectInput.
	/// </summary>
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_0089<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		/// <summary>
		/// An object socket because T0 is unconstrained; in the _0088 classes this position is a
		/// ValueInput.
		/// </summary>
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ValueInput<T6> Arg6;

		public ObjectInput<T7> Arg7;

		/// <summary>
		/// Runs wholly on the calling thread with no await, so the delegate has finished before
		/// Execute returns.
		/// </summary>
		protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// Any exception from the delegate propagates straight to the caller of Execute.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	/// <summary>
	/// Sync function for an unmanaged TResult. The returned value is written to a ValueOutput as
	/// soon as the delegate returns.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_0089<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ValueInput<T6> Arg6;

		public ObjectInput<T7> Arg7;

		public readonly ValueOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// Passed by in, so the struct result is handed to Write by reference rather than
			// copied onto the call.
			Result.Write(in value, context);
		}

		/// <summary>
		/// The output is created here because the readonly field cannot be set after construction.
		/// </summary>
		public SyncValueFunctionProxy_0089()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Sync function whose TResult may be any type, so the result is written through an
	/// ObjectOutput.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_0089<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ValueInput<T6> Arg6;

		public ObjectInput<T7> Arg7;

		public readonly ObjectOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// Written only if the delegate returns normally; a throw leaves the output untouched.
			Result.Write(in value, context);
		}

		public SyncObjectFunctionProxy_0089()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async method proxy with the _0089 socket layout, where T0, T3 and T7 are object inputs.
	/// Nothing is written after the task completes.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0089<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ValueInput<T6> Arg6;

		public ObjectInput<T7> Arg7;

		/// <summary>
		/// Evaluation order and argument handling match the synchronous _0089 method proxy; the
		/// only difference is the await at the end.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// Execute completes only when the returned task completes, and a fault surfaces as the
			// rethrown exception.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	/// <summary>
	/// Async function with the _0089 input layout and an unmanaged TResult, so the awaited value
	/// goes to a ValueOutput.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0089<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ValueInput<T6> Arg6;

		public ObjectInput<T7> Arg7;

		public readonly ValueOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// Inputs were read before this await, so changes to them while the task runs do not
			// reach the delegate.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			Result.Write(val, context);
		}

		public AsyncValueFunctionProxy_0089()
		{
			// Binds the output to this node once, at construction.
			Result = new ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async function with the _0089 input layout for a TResult without the unmanaged constraint,
	/// written through an ObjectOutput.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0089<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ValueInput<T6> Arg6;

		public ObjectInput<T7> Arg7;

		public readonly ObjectOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// Runs only after the task completes successfully, using the context passed into this
			// Execute call.
			Result.Write(val, context);
		}

		public AsyncObjectFunctionProxy_0089()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
}
