/*
 * Asynchronous proxy nodes for five-argument delegates whose first, third and fourth parameters
 * are unmanaged and read through ValueInput, while the second and fifth come through ObjectInput.
 * The method variant awaits a plain Task. The two function variants await Task<TResult> and write
 * the result to an output, using ValueOutput when TResult is unmanaged and ObjectOutput otherwise.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0012<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
		{
			// All five inputs are evaluated left to right into locals before the call, so the
			// delegate receives values that are fixed before it starts.
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			await method(arg0, arg1, arg2, arg3, arg4);
		}
	}
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0012<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public readonly ValueOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			TResult val = await method(arg0, arg1, arg2, arg3, arg4);
			// This runs only after the await completes without error, so a failed call writes
			// nothing to Result.
			Result.Write(val, context);
		}

		public AsyncValueFunctionProxy_0012()
		{
			// Creating the output with this node as owner ties the two together, and since the
			// field is readonly it is set only here.
			Result = new ValueOutput<TResult>(this);
		}
	}
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0012<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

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
			// The await suspends Execute until the delegate's Task finishes, and the result is
			// then stored through the ObjectOutput.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4);
			Result.Write(val, context);
		}

		public AsyncObjectFunctionProxy_0012()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
}
