/*
 * Defines graph nodes that call a supplied delegate taking eight parameters. Each Execute override
 * reads Arg0 through Arg7 from the context in slot order and passes them to the delegate; the
 * function variants then write the returned value to Result. Parameters constrained to unmanaged
 * are wired as ValueInput fields and all others as ObjectInput, so the input kinds follow the
 * generic constraints. The first three classes await a Task-returning delegate and take T0 as a
 * value input, while the last three call a plain Action or Func and take T0 as an object input.
 */
using System;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Awaits a Task-returning delegate that yields no value. T0, T2, T4 and T7 are constrained to
	/// unmanaged and read through value inputs, while T1, T3, T5 and T6 may be any type and arrive
	/// through object inputs.
	/// </summary>
	[NodeName("Async Method Proxy", false)]
	public class AsyncMethodProxyValueFirst<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T7 : unmanaged
	{
		/// <summary>
		/// Each slot's input kind mirrors its type parameter's constraint: unmanaged slots use
		/// ValueInput and unconstrained slots use ObjectInput.
		/// </summary>
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		public ValueInput<T7> Arg7;

		/// <summary>
		/// All eight inputs are evaluated before the first await, so they run synchronously as soon
		/// as Execute starts and read the context as it stands then. The returned task completes
		/// only when the delegate's task does, and a fault in that task surfaces from the await.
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
	/// Like the method proxy above, but the awaited task yields a TResult. TResult must be
	/// unmanaged here so it can go to a value output, and the object variant below covers other
	/// result types under the same node name.
	/// </summary>
	[NodeName("Async Function Proxy", false)]
	public class AsyncValueFunctionProxyValueFirst<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T7 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;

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
			// Result is written only after the task finishes. If the task faults, the exception
			// leaves Execute before this write and no write happens.
			TResult value = await method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
			Result.Write(value, context);
		}

		/// <summary>
		/// Result is readonly, so it can only be assigned here, and it is constructed with this
		/// node as its argument.
		/// </summary>
		public AsyncValueFunctionProxyValueFirst()
		{
			Result = new ValueOutput<TResult>((Node)this);
		}
	}
	/// <summary>
	/// Variant for result types with no unmanaged constraint, delivered through an ObjectOutput
	/// instead of a ValueOutput.
	/// </summary>
	[NodeName("Async Function Proxy", false)]
	public class AsyncObjectFunctionProxyValueFirst<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T7 : unmanaged
	{
		public ValueInput<T0> Arg0;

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
			// As in the value variant, the write happens only once the awaited task has completed
			// successfully.
			TResult value = await method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
			Result.Write(value, context);
		}

		public AsyncObjectFunctionProxyValueFirst()
		{
			Result = new ObjectOutput<TResult>((Node)this);
		}
	}
	/// <summary>
	/// Synchronous counterpart of the async method proxy. Here T0 is unconstrained and read through
	/// an ObjectInput, unlike the ValueFirst classes above.
	/// </summary>
	[NodeName("Method Proxy", false)]
	public class SyncMethodProxy<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T2 : unmanaged where T4 : unmanaged where T7 : unmanaged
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
		/// Inputs are evaluated in order, Arg0 to Arg7, before the call. The delegate then runs
		/// inline, and any exception it throws propagates out of Execute with nothing written.
		/// </summary>
		protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
		{
			T0 arg = Arg0.Evaluate(context);
			T1 arg2 = Arg1.Evaluate(context);
			T2 arg3 = Arg2.Evaluate(context);
			T3 arg4 = Arg3.Evaluate(context);
			T4 arg5 = Arg4.Evaluate(context);
			T5 arg6 = Arg5.Evaluate(context);
			T6 arg7 = Arg6.Evaluate(context);
			T7 arg8 = Arg7.Evaluate(context);
			method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		}
	}
	/// <summary>
	/// Writes the delegate's unmanaged return value to a value output as soon as the call returns.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncValueFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T4 : unmanaged where T7 : unmanaged where TResult : unmanaged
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

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg = Arg0.Evaluate(context);
			T1 arg2 = Arg1.Evaluate(context);
			T2 arg3 = Arg2.Evaluate(context);
			T3 arg4 = Arg3.Evaluate(context);
			T4 arg5 = Arg4.Evaluate(context);
			T5 arg6 = Arg5.Evaluate(context);
			T6 arg7 = Arg6.Evaluate(context);
			T7 arg8 = Arg7.Evaluate(context);
			TResult value = method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
			Result.Write(value, context);
		}

		public SyncValueFunctionProxy()
		{
			Result = new ValueOutput<TResult>((Node)this);
		}
	}
	/// <summary>
	/// Same as SyncValueFunctionProxy, but TResult is unconstrained and goes to an ObjectOutput.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncObjectFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T4 : unmanaged where T7 : unmanaged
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

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg = Arg0.Evaluate(context);
			T1 arg2 = Arg1.Evaluate(context);
			T2 arg3 = Arg2.Evaluate(context);
			T3 arg4 = Arg3.Evaluate(context);
			T4 arg5 = Arg4.Evaluate(context);
			T5 arg6 = Arg5.Evaluate(context);
			T6 arg7 = Arg6.Evaluate(context);
			T7 arg8 = Arg7.Evaluate(context);
			TResult value = method(arg, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
			Result.Write(value, context);
		}

		/// <summary>
		/// The readonly output must be created in the constructor and is constructed with this node
		/// as its argument.
		/// </summary>
		public SyncObjectFunctionProxy()
		{
			Result = new ObjectOutput<TResult>((Node)this);
		}
	}
}
