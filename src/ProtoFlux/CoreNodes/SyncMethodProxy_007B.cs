/*
 * Exposes a seven-argument delegate as graph nodes in six forms: a plain call, a call with a
 * result, and async versions of both, each function split into unmanaged-result and
 * reference-result variants. Each Execute reads Arg0 through Arg6 from the context in slot order,
 * passes them to the delegate supplied by its base class and, for functions, writes the return
 * value to Result. Slot 2 is constrained to unmanaged and so is read through a ValueInput, while
 * the other slots use ObjectInput.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Calls the delegate only for its side effects; nothing is written afterwards, and an
	/// exception from the delegate propagates out of Execute.
	/// </summary>
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_007B<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T2 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		/// <summary>
		/// A ValueInput because T2 carries the unmanaged constraint; the unconstrained slots use
		/// ObjectInput.
		/// </summary>
		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
		{
			// All seven inputs are evaluated, Arg0 first, before the delegate runs, so any side
			// effects of input evaluation happen beforehand and the delegate sees their values as
			// of this moment.
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
	/// <summary>
	/// Picked over the object variant when TResult is unmanaged, so the return value can go to a
	/// ValueOutput; both variants share the display name Function Proxy.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_007B<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T2 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		/// <summary>
		/// Readonly and assigned in the constructor, so the output exists from node creation and
		/// cannot be replaced later.
		/// </summary>
		public readonly ValueOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			// The cast goes through object, so the type check happens only at run time; a context
			// that is not an ExecutionContext throws here after the delegate has already run,
			// leaving its side effects in place but no result written.
			Result.Write(val, (ExecutionContext)(object)context);
		}

		public SyncValueFunctionProxy_007B()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Same flow as the value variant, but TResult is unconstrained, so reference results go
	/// through an ObjectOutput.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_007B<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T2 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		public readonly ObjectOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(val, (ExecutionContext)(object)context);
		}

		public SyncObjectFunctionProxy_007B()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Awaits the delegate's Task, so this node's Task completes only when that work does, and a
	/// faulted task rethrows from the await.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_007B<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T2 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
		{
			// Inputs are read synchronously before the delegate starts, so they reflect the
			// context at the start of execution and not any state after the await.
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_007B<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T2 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		public readonly ValueOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			// Result is written only once the awaited task completes successfully; if it faults or
			// is cancelled the await throws and the Write is skipped.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(val, (ExecutionContext)(object)context);
		}

		public AsyncValueFunctionProxy_007B()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_007B<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T2 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		public readonly ObjectOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(val, (ExecutionContext)(object)context);
		}

		public AsyncObjectFunctionProxy_007B()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
}
