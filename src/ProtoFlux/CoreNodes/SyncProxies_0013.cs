/*
 * Synchronous proxy nodes for five-argument delegates where only the third and fourth parameters
 * are unmanaged value inputs and the rest are object inputs. Execute evaluates Arg0 through Arg4
 * in order and calls the delegate directly. The two function variants then write its return value
 * to Result, while the action variant produces no output.
 */
using System;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_0013<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T2 : unmanaged where T3 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
		{
			// Evaluating every input before the call means each one is read once per Execute, in
			// declaration order.
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			method(arg0, arg1, arg2, arg3, arg4);
		}
	}
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_0013<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		/// <summary>
		/// ValueOutput is usable here because TResult is constrained to unmanaged.
		/// </summary>
		public readonly ValueOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			TResult val = method(arg0, arg1, arg2, arg3, arg4);
			// The Write is skipped if the delegate throws, since it comes only after the call
			// returns.
			Result.Write(val, context);
		}

		public SyncValueFunctionProxy_0013()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_0013<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T2 : unmanaged where T3 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		/// <summary>
		/// This uses ObjectOutput because TResult has no unmanaged constraint here, unlike
		/// SyncValueFunctionProxy_0013 above.
		/// </summary>
		public readonly ObjectOutput<TResult> Result;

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

		public SyncObjectFunctionProxy_0013()
		{
			// The output is assigned once per instance, and the readonly field keeps it bound to
			// this node.
			Result = new ObjectOutput<TResult>(this);
		}
	}
}
