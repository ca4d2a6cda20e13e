/*
 * Provides the seven-argument method and function proxy nodes where slots 0 and 1 are constrained
 * to unmanaged and read through ValueInput, while slots 2 to 6 use ObjectInput. Each Execute
 * evaluates all seven inputs from the context in slot order and then calls the delegate supplied
 * by its base class. The function variants write the return value to a Result output created in
 * their constructors, a ValueOutput when TResult is unmanaged and an ObjectOutput otherwise.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Side-effect-only call; nothing is written after the delegate returns, and its exceptions
	/// propagate out of Execute.
	/// </summary>
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_007C<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T1 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
		{
			// Evaluation runs from Arg0 to Arg6 and finishes before the call, so side effects of
			// the inputs happen first and in that order.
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
	/// Requires TResult to be unmanaged so the return value fits a ValueOutput; the object variant
	/// covers other result types.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_007C<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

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
			// Casting via object defers the type check to run time; a context that is not an
			// ExecutionContext throws here, after the delegate has already run.
			Result.Write(val, (ExecutionContext)(object)context);
		}

		public SyncValueFunctionProxy_007C()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_007C<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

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

		public SyncObjectFunctionProxy_007C()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Execute completes only when the delegate's Task does; a faulted task rethrows at the await.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_007C<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T1 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
		{
			// Every input is read before the delegate starts, so none of them observes work the
			// delegate does asynchronously.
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
}
