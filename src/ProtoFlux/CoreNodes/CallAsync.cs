/*
 * Provides async proxy nodes for Task-returning delegates of eight parameters. They mirror the
 * ValueFirst classes in Call.cs, except that T0 is unconstrained and read through an ObjectInput.
 * Each Execute reads Arg0 through Arg7 from the context in order and awaits the delegate; the two
 * function variants then write the awaited value to Result. A TResult constrained to unmanaged
 * selects a ValueOutput, and an unconstrained one selects an ObjectOutput.
 */
using System;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Awaits the delegate for its completion only. Slots T2, T4 and T7 are unmanaged value inputs
	/// and the other five are object inputs.
	/// </summary>
	[NodeName("Async Method Proxy", false)]
	public class AsyncMethodProxy<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>> where T2 : unmanaged where T4 : unmanaged where T7 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		public ValueInput<T7> Arg7;

		/// <summary>
		/// Every argument is read before the await, so later changes to the inputs do not affect
		/// this call.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
		{
			T0 arg = Arg0.Evaluate(context);
			T1 arg2 = Arg1.Evaluate(context);
			T2 arg3 = Arg2.Evaluate(context);
			T3 arg4 = Arg3.Evaluate(context);
			T4 arg5 = Arg4.Evaluate(context);
			T5 arg6 = Arg5.Evaluate(context);
			T6 arg7 = Arg6.Evaluate(context);
			T7 arg8 = Arg7.Evaluate(context);
			await method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		}
	}
	/// <summary>
	/// Result type must be unmanaged so it can be written through a ValueOutput.
	/// </summary>
	[NodeName("Async Function Proxy", false)]
	public class AsyncValueFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T2 : unmanaged where T4 : unmanaged where T7 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		public ValueInput<T7> Arg7;

		public readonly ValueOutput<TResult> Result;

		protected override async global::System.Threading.Tasks.Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg = Arg0.Evaluate(context);
			T1 arg2 = Arg1.Evaluate(context);
			T2 arg3 = Arg2.Evaluate(context);
			T3 arg4 = Arg3.Evaluate(context);
			T4 arg5 = Arg4.Evaluate(context);
			T5 arg6 = Arg5.Evaluate(context);
			T6 arg7 = Arg6.Evaluate(context);
			T7 arg8 = Arg7.Evaluate(context);
			// A faulted task throws here, so Result is written only on successful completion.
			TResult value = await method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
			Result.Write(value, context);
		}

		/// <summary>
		/// Result is readonly and can only be built in the constructor, where it is constructed
		/// with this node as its argument.
		/// </summary>
		public AsyncValueFunctionProxy()
		{
			Result = new ValueOutput<TResult>((Node)this);
		}
	}
	/// <summary>
	/// Handles results of any type, including reference types, through an ObjectOutput.
	/// </summary>
	[NodeName("Async Function Proxy", false)]
	public class AsyncObjectFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T2 : unmanaged where T4 : unmanaged where T7 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		public ValueInput<T7> Arg7;

		public readonly ObjectOutput<TResult> Result;

		protected override async global::System.Threading.Tasks.Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg = Arg0.Evaluate(context);
			T1 arg2 = Arg1.Evaluate(context);
			T2 arg3 = Arg2.Evaluate(context);
			T3 arg4 = Arg3.Evaluate(context);
			T4 arg5 = Arg4.Evaluate(context);
			T5 arg6 = Arg5.Evaluate(context);
			T6 arg7 = Arg6.Evaluate(context);
			T7 arg8 = Arg7.Evaluate(context);
			// The write follows the await, so Result is set only when the task succeeds.
			TResult value = await method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
			Result.Write(value, context);
		}

		public AsyncObjectFunctionProxy()
		{
			Result = new ObjectOutput<TResult>((Node)this);
		}
	}
}
