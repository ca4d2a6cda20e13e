/*
 * Defines three node types that forward five inputs to an asynchronous delegate. One only awaits a
 * Task, and the other two await a Task<TResult> and publish the result. In each, Arg1 to Arg3 are
 * value inputs for unmanaged types, while Arg0 and Arg4 are object inputs. Execute evaluates all
 * five in order before calling the delegate.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0011<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			// Awaiting ties this node's Task to the delegate's Task, so completion and any
			// exception surface through Execute.
			await method(arg0, arg1, arg2, arg3, arg4);
		}
	}
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0011<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		/// <summary>
		/// This is a value output because TResult is constrained to unmanaged; the object-typed
		/// twin below drops that constraint and uses ObjectOutput.
		/// </summary>
		public readonly ValueOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			TResult val = await method(arg0, arg1, arg2, arg3, arg4);
			// This line is reached only after the awaited Task succeeds; if the delegate throws or
			// its Task faults, nothing is written to Result.
			Result.Write(val, context);
		}

		public AsyncValueFunctionProxy_0011()
		{
			// The output is bound to this node at construction, and because the field is readonly
			// it cannot be replaced later.
			Result = new ValueOutput<TResult>(this);
		}
	}
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0011<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public readonly ObjectOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			TResult val = await method(arg0, arg1, arg2, arg3, arg4);
			Result.Write(val, context);
		}

		public AsyncObjectFunctionProxy_0011()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
}
