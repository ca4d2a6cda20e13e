/*
 * Synchronous counterparts of the proxy nodes. Each wraps an Action or Func taking five arguments,
 * reads Arg0, Arg2 and Arg3 as value inputs for unmanaged types and Arg1 and Arg4 as object
 * inputs, and invokes the delegate inside Execute. The function variants then write the return
 * value to Result, choosing ValueOutput or ObjectOutput by whether TResult is constrained to
 * unmanaged.
 */
using System;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_0012<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			// The delegate is invoked directly with no await, so any exception it throws
			// propagates straight out of Execute.
			method(arg0, arg1, arg2, arg3, arg4);
		}
	}
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_0012<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public readonly ValueOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			// The return value is written only if the delegate returns normally; an exception
			// skips the Write.
			TResult val = method(arg0, arg1, arg2, arg3, arg4);
			Result.Write(val, context);
		}

		public SyncValueFunctionProxy_0012()
		{
			// The readonly output is bound to this node once, at construction.
			Result = new ValueOutput<TResult>(this);
		}
	}
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_0012<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public readonly ObjectOutput<TResult> Result;

		/// <summary>
		/// This follows the same sequence as the value variant, but TResult may be a reference
		/// type, which is why the result goes through ObjectOutput.
		/// </summary>
		protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			TResult val = method(arg0, arg1, arg2, arg3, arg4);
			Result.Write(val, context);
		}

		public SyncObjectFunctionProxy_0012()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
}
